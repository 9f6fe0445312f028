/*
 * Plain in-memory record types that carry values between other parts of the program and hold no
 * logic beyond storing them. Each class except Cache keeps private backing fields behind get/set
 * properties. Each such class has a full constructor that sets every property in declaration
 * order, and a parameterless one that leaves C# defaults: 0, false, null, and DateTime.MinValue.
 * The only rule any member enforces is the 15 minimum on ConfigFront.tiempo_sesion. Cache uses
 * public fields with initializers instead. Some classes repeat field names and types from others,
 * such as Bitacora and Cache, or ConfigCierre and ConfigFront, so their values can be copied
 * between them without conversion.
 */
using System;

namespace Seven.Front.Settings.Objects
{

    /// <summary>
    /// Holds one record with an int key, four free-form strings and a flag. No member checks its
    /// input, so null, empty or badly formed phone and email strings are stored exactly as passed.
    /// </summary>
    public class AgenteVentas
    {
        private int _id_venta;

        public int id_venta
        {
            get { return _id_venta; }
            set { _id_venta = value; }
        }
        private string _Nombre;

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }
        private string _telefono;

        public string telefono
        {
            get { return _telefono; }
            set { _telefono = value; }
        }
        private string _celular;

        public string celular
        {
            get { return _celular; }
            set { _celular = value; }
        }
        private string _email;

        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        /// <summary>
        /// Stored as given and never read inside this class. The parameterless constructor leaves
        /// it false. Camarera, Caracteristica and Composicion declare a flag with the same name and
        /// type.
        /// </summary>
        private bool _eliminado;

        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }


        /// <summary>
        /// Assigns through the properties rather than the backing fields. Because every setter here
        /// is a plain store, the result is the same either way, and no argument is validated or
        /// copied.
        /// </summary>
        public AgenteVentas(int id_venta, string Nombre, string telefono, string celular, string email, bool eliminado)
        {
            this.id_venta = id_venta;
            this.Nombre = Nombre;
            this.telefono = telefono;
            this.celular = celular;
            this.email = email;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// Creates an instance with id_venta 0, every string null and eliminado false, which
        /// callers can then fill one property at a time or with an object initializer. The explicit
        /// base() call adds nothing beyond the implicit call to the object constructor.
        /// </summary>
        public AgenteVentas()
            : base()
        {

        }

    }

    /// <summary>
    /// Holds one record of ids, a date pair and a filter string. Its field names and types match
    /// the same-named public fields on Cache, with fec_ini and fec_fin matching Cache.inicio and
    /// Cache.final by type, so values map across directly.
    /// </summary>
    public class Bitacora
    {
        private int _id_oper;

        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }
        /// <summary>
        /// Nothing here checks that fec_ini is not later than fec_fin, so an inverted range such as
        /// start on the 10th and end on the 5th is kept as given. Built with the parameterless
        /// constructor, both dates are DateTime.MinValue until set.
        /// </summary>
        private DateTime _fec_ini;

        public DateTime fec_ini
        {
            get { return _fec_ini; }
            set { _fec_ini = value; }
        }
        private DateTime _fec_fin;

        public DateTime fec_fin
        {
            get { return _fec_fin; }
            set { _fec_fin = value; }
        }
        /// <summary>
        /// Kept as an opaque string. The class neither parses it nor applies it, and a null value
        /// is stored as null.
        /// </summary>
        private string _filtro;

        public string filtro
        {
            get { return _filtro; }
            set { _filtro = value; }
        }
        private int _id_modulo;

        public int id_modulo
        {
            get { return _id_modulo; }
            set { _id_modulo = value; }
        }
        private int _id_app;

        public int id_app
        {
            get { return _id_app; }
            set { _id_app = value; }
        }
        private int _id_datos;

        public int id_datos
        {
            get { return _id_datos; }
            set { _id_datos = value; }
        }
        private int _id_opc;

        public int id_opc
        {
            get { return _id_opc; }
            set { _id_opc = value; }
        }


        /// <summary>
        /// Takes the values positionally in the same order as the fields are declared. Six of the
        /// eight parameters are int, so swapping two of them compiles without complaint and stores
        /// the values under the wrong properties.
        /// </summary>
        public Bitacora(int id_oper, DateTime fec_ini, DateTime fec_fin, string filtro, int id_modulo, int id_app, int id_datos, int id_opc)
        {
            this.id_oper = id_oper;
            this.fec_ini = fec_ini;
            this.fec_fin = fec_fin;
            this.filtro = filtro;
            this.id_modulo = id_modulo;
            this.id_app = id_app;
            this.id_datos = id_datos;
            this.id_opc = id_opc;
        }

        /// <summary>
        /// Leaves every int at 0, filtro null and both dates at DateTime.MinValue.
        /// </summary>
        public Bitacora()
            : base()
        {

        }

    }

    /// <summary>
    /// A bag of public fields with no properties and no declared constructor, so the default
    /// constructor runs the field initializers in textual order. Any code holding a reference can
    /// change any field, and nothing here checks the values. Fields without an initializer, the ids
    /// at the top, start at 0.
    /// </summary>
    public class Cache
    {
        public int IdUsuario;
        public int IdDatosIPM;
        public int IdDatosACC;
        public int IdTheme;
        public int id_oper;
        public int id_modulo;
        public int id_app;
        public int id_opc;
        public int id_datos;
        public string Nombre = "";
        /// <summary>
        /// A plain field with no lower bound. Assigning 5 keeps 5, unlike
        /// ConfigFront.tiempo_sesion, whose setter raises anything under 15 to 15.
        /// </summary>
        public int tiempo_sesion = 60;
        /// <summary>
        /// IdTheme starts at 0 and Theme starts with its own literal. Nothing in this class keeps
        /// the numeric and the text value in step.
        /// </summary>
        public string Theme = "Fall";
        public string DB_USER_ACC = "";
        public string DB_PASS_ACC = "";
        public string DB_USER_IPM = "";
        public string DB_PASS_IPM = "";
        public string SEVEN_IPM_DB = "";
        public string SEVEN_ACC_DB = "";
        public string ODBC_IPM = "";
        public string UsrIP = "";
        /// <summary>
        /// DateTime.Today is read once per instance, when the instance is created, and gives the
        /// local date with its time at 00:00. An instance made just before midnight and one made
        /// just after therefore start with different dates. The value never refreshes afterwards.
        /// </summary>
        public DateTime RPT_Ven_Inicio = System.DateTime.Today;
        public DateTime RPT_Ven_Final = System.DateTime.Today;
        /// <summary>
        /// Like the report pair above, inicio and final start on the same day. They have the same
        /// type as Bitacora.fec_ini and fec_fin, and Bitacora's constructor accepts them without
        /// conversion.
        /// </summary>
        public DateTime inicio = System.DateTime.Today;
        public DateTime final = System.DateTime.Today;
        /// <summary>
        /// Has the same name and type as Bitacora.filtro.
        /// </summary>
        public string filtro = "";


    }

    /// <summary>
    /// Holds a short key, a name string and a flag.
    /// </summary>
    public class Camarera
    {
        /// <summary>
        /// short limits the key to -32768 through 32767. An int value outside that range must be
        /// cast by the caller, and an unchecked cast wraps around, so 40000 becomes -25536.
        /// </summary>
        private short _id_cama;

        public short id_cama
        {
            get { return _id_cama; }
            set { _id_cama = value; }
        }
        private string _nombre_cama;

        public string nombre_cama
        {
            get { return _nombre_cama; }
            set { _nombre_cama = value; }
        }
        private bool _eliminado;

        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }


        /// <summary>
        /// Because the first parameter is short, an int variable passed here needs an explicit
        /// cast. An int constant within range converts implicitly.
        /// </summary>
        public Camarera(short id_cama, string nombre_cama, bool eliminado)
        {
            this.id_cama = id_cama;
            this.nombre_cama = nombre_cama;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// Leaves id_cama 0, nombre_cama null and eliminado false.
        /// </summary>
        public Camarera()
            : base()
        {

        }

    }

    /// <summary>
    /// Holds an int key, a description string and a flag, with no validation on any of them.
    /// </summary>
    public class Caracteristica
    {
        private int _id_caha;

        public int id_caha
        {
            get { return _id_caha; }
            set { _id_caha = value; }
        }
        private string _desc_c_hab;

        public string desc_c_hab
        {
            get { return _desc_c_hab; }
            set { _desc_c_hab = value; }
        }
        private bool _eliminado;

        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }


        /// <summary>
        /// Assigns the three arguments through their setters in declaration order.
        /// </summary>
        public Caracteristica(int id_caha, string desc_c_hab, bool eliminado)
        {
            this.id_caha = id_caha;
            this.desc_c_hab = desc_c_hab;
            this.eliminado = eliminado;
        }

        public Caracteristica()
            : base()
        {

        }

    }

    /// <summary>
    /// Holds a code, a description and three int references to other records. Nothing here checks
    /// that those ids point at anything, so 0 from the parameterless constructor is
    /// indistinguishable from an explicit 0.
    /// </summary>
    public class Composicion
    {
        private int _id_compo;

        public int id_compo
        {
            get { return _id_compo; }
            set { _id_compo = value; }
        }
        private string _codigo;

        public string codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
        private string _descripcion;

        public string descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }
        private int _id_expre;

        public int id_expre
        {
            get { return _id_expre; }
            set { _id_expre = value; }
        }
        /// <summary>
        /// id_cuenta and id_cuenta_ce are separate int values. No member relates them or requires
        /// them to differ.
        /// </summary>
        private int _id_cuenta;

        public int id_cuenta
        {
            get { return _id_cuenta; }
            set { _id_cuenta = value; }
        }
        private int _id_cuenta_ce;

        public int id_cuenta_ce
        {
            get { return _id_cuenta_ce; }
            set { _id_cuenta_ce = value; }
        }
        private bool _eliminado;

        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }


        /// <summary>
        /// Seven positional parameters, five of them int or int-like. Argument order must follow
        /// the declaration exactly, since a swapped pair of ids compiles and stores silently.
        /// </summary>
        public Composicion(int id_compo, string codigo, string descripcion, int id_expre, int id_cuenta, int id_cuenta_ce, bool eliminado)
        {
            this.id_compo = id_compo;
            this.codigo = codigo;
            this.descripcion = descripcion;
            this.id_expre = id_expre;
            this.id_cuenta = id_cuenta;
            this.id_cuenta_ce = id_cuenta_ce;
            this.eliminado = eliminado;
        }

        public Composicion()
            : base()
        {

        }

    }

    /// <summary>
    /// Holds three values: an int key, a float and a flag.
    /// </summary>
    public class Config
    {
        private int _IdConfiguracion;

        public int IdConfiguracion
        {
            get { return _IdConfiguracion; }
            set { _IdConfiguracion = value; }
        }
        /// <summary>
        /// float is single precision, keeping roughly seven significant digits. A value is stored
        /// exactly as the float it converts to, and no range such as non-negative is enforced.
        /// </summary>
        private float _ImpuestoVentas;

        public float ImpuestoVentas
        {
            get { return _ImpuestoVentas; }
            set { _ImpuestoVentas = value; }
        }
        private bool _Captcha;

        public bool Captcha
        {
            get { return _Captcha; }
            set { _Captcha = value; }
        }


        /// <summary>
        /// Assigns through the properties. An int or double literal passed for ImpuestoVentas must
        /// fit float conversion rules, so a double variable needs an explicit cast.
        /// </summary>
        public Config(int IdConfiguracion, float ImpuestoVentas, bool Captcha)
        {
            this.IdConfiguracion = IdConfiguracion;
            this.ImpuestoVentas = ImpuestoVentas;
            this.Captcha = Captcha;
        }

        public Config()
            : base()
        {

        }

    }

    /// <summary>
    /// Holds thirteen option values for one entry: flags, text, an ordering number, a copy count
    /// and two configuration fields. The class only stores them, and none of the flags affects
    /// another.
    /// </summary>
    public class ConfigAuditoria
    {
        private int _id_zcfg;

        public int id_zcfg
        {
            get { return _id_zcfg; }
            set { _id_zcfg = value; }
        }
        private bool _activa;

        public bool activa
        {
            get { return _activa; }
            set { _activa = value; }
        }
        private string _desc_opc;

        public string desc_opc
        {
            get { return _desc_opc; }
            set { _desc_opc = value; }
        }
        /// <summary>
        /// Any int is accepted, and nothing here prevents two instances sharing a value. Callers
        /// sorting by it must decide how to break ties.
        /// </summary>
        private int _orden_ejec;

        public int orden_ejec
        {
            get { return _orden_ejec; }
            set { _orden_ejec = value; }
        }
        private bool _sistema;

        public bool sistema
        {
            get { return _sistema; }
            set { _sistema = value; }
        }
        private bool _obligatoria;

        public bool obligatoria
        {
            get { return _obligatoria; }
            set { _obligatoria = value; }
        }
        private bool _reporte;

        public bool reporte
        {
            get { return _reporte; }
            set { _reporte = value; }
        }
        private string _codigo_opc;

        public string codigo_opc
        {
            get { return _codigo_opc; }
            set { _codigo_opc = value; }
        }
        private bool _imprime;

        public bool imprime
        {
            get { return _imprime; }
            set { _imprime = value; }
        }
        /// <summary>
        /// Accepts any int, including 0 or a negative number. Nothing here ties it to imprime being
        /// true.
        /// </summary>
        private int _copias;

        public int copias
        {
            get { return _copias; }
            set { _copias = value; }
        }
        private int _config_form;

        public int config_form
        {
            get { return _config_form; }
            set { _config_form = value; }
        }
        /// <summary>
        /// configuracion and command_line are free text kept verbatim. This class neither parses
        /// nor runs either value.
        /// </summary>
        private string _configuracion;

        public string configuracion
        {
            get { return _configuracion; }
            set { _configuracion = value; }
        }
        private string _command_line;

        public string command_line
        {
            get { return _command_line; }
            set { _command_line = value; }
        }


        /// <summary>
        /// The thirteen parameters appear in the same order as the properties above. Adjacent bool
        /// parameters such as sistema, obligatoria and reporte are the easiest to swap unnoticed in
        /// a positional call.
        /// </summary>
        public ConfigAuditoria(int id_zcfg, bool activa, string desc_opc, int orden_ejec, bool sistema, bool obligatoria, bool reporte, string codigo_opc, bool imprime, int copias, int config_form, string configuracion, string command_line)
        {
            this.id_zcfg = id_zcfg;
            this.activa = activa;
            this.desc_opc = desc_opc;
            this.orden_ejec = orden_ejec;
            this.sistema = sistema;
            this.obligatoria = obligatoria;
            this.reporte = reporte;
            this.codigo_opc = codigo_opc;
            this.imprime = imprime;
            this.copias = copias;
            this.config_form = config_form;
            this.configuracion = configuracion;
            this.command_line = command_line;
        }

        public ConfigAuditoria()
            : base()
        {

        }

    }

    /// <summary>
    /// Every one of its five members has the same name and type as a member of ConfigFront, so
    /// values can be copied between the two field by field. Nothing here keeps the two objects in
    /// sync.
    /// </summary>
    public class ConfigCierre
    {
        private int _id_tabl;

        public int id_tabl
        {
            get { return _id_tabl; }
            set { _id_tabl = value; }
        }
        /// <summary>
        /// A plain int with no range check, so 0 or a negative value is stored as given.
        /// </summary>
        private int _dias_cierre;

        public int dias_cierre
        {
            get { return _dias_cierre; }
            set { _dias_cierre = value; }
        }
        private bool _asto_automatico;

        public bool asto_automatico
        {
            get { return _asto_automatico; }
            set { _asto_automatico = value; }
        }
        private bool _integra_asiento;

        public bool integra_asiento
        {
            get { return _integra_asiento; }
            set { _integra_asiento = value; }
        }
        private string _prt_name;

        public string prt_name
        {
            get { return _prt_name; }
            set { _prt_name = value; }
        }

        public ConfigCierre(int id_tabl, int dias_cierre, bool asto_automatico, bool integra_asiento, string prt_name)
        {
            this.id_tabl = id_tabl;
            this.dias_cierre = dias_cierre;
            this.asto_automatico = asto_automatico;
            this.integra_asiento = integra_asiento;
            this.prt_name = prt_name;
        }

        /// <summary>
        /// Leaves the ints at 0, the flags false and prt_name null.
        /// </summary>
        public ConfigCierre()  : base()
        {
        }
    }

    /// <summary>
    /// Holds sixteen values for one entity: a short key, descriptive strings, and three int
    /// counters, two of which have matching prefix strings.
    /// </summary>
    public class ConfigEmpresa
    {
        /// <summary>
        /// Has the same short range and casting rules as Camarera.id_cama.
        /// </summary>
        private short _IdEmpresa;

        public short IdEmpresa
        {
            get { return _IdEmpresa; }
            set { _IdEmpresa = value; }
        }
        private string _Empresa;

        public string Empresa
        {
            get { return _Empresa; }
            set { _Empresa = value; }
        }
        private string _CodEmpresa;

        public string CodEmpresa
        {
            get { return _CodEmpresa; }
            set { _CodEmpresa = value; }
        }
        private string _Nombre_Hotel;

        public string Nombre_Hotel
        {
            get { return _Nombre_Hotel; }
            set { _Nombre_Hotel = value; }
        }
        private string _Razon_Soc;

        public string Razon_Soc
        {
            get { return _Razon_Soc; }
            set { _Razon_Soc = value; }
        }
        private string _Ced_Jud;

        public string Ced_Jud
        {
            get { return _Ced_Jud; }
            set { _Ced_Jud = value; }
        }
        private string _Telefono;

        public string Telefono
        {
            get { return _Telefono; }
            set { _Telefono = value; }
        }
        private string _Email;

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        private string _Direccion;

        public string Direccion
        {
            get { return _Direccion; }
            set { _Direccion = value; }
        }
        /// <summary>
        /// Logo is a string, and this class imposes no format or content on it.
        /// </summary>
        private string _Logo;

        public string Logo
        {
            get { return _Logo; }
            set { _Logo = value; }
        }
        /// <summary>
        /// Nothing in this class advances the counter. int tops out at 2147483647, and incrementing
        /// past that wraps to a negative number unless the caller uses checked arithmetic.
        /// </summary>
        private int _NFactura;

        public int NFactura
        {
            get { return _NFactura; }
            set { _NFactura = value; }
        }
        /// <summary>
        /// Paired with NFactura only by name. The class never combines prefix and number, so any
        /// formatting of the two happens in the caller.
        /// </summary>
        private string _PrefijoFactura;

        public string PrefijoFactura
        {
            get { return _PrefijoFactura; }
            set { _PrefijoFactura = value; }
        }
        private int _NRecibo;

        public int NRecibo
        {
            get { return _NRecibo; }
            set { _NRecibo = value; }
        }
        /// <summary>
        /// Unlike NFactura and NRecibo, this counter has no matching prefix field in this class.
        /// </summary>
        private int _NNotas;

        public int NNotas
        {
            get { return _NNotas; }
            set { _NNotas = value; }
        }
        private string _PrefijoRecibo;

        public string PrefijoRecibo
        {
            get { return _PrefijoRecibo; }
            set { _PrefijoRecibo = value; }
        }
        private string _SitioWeb;

        public string SitioWeb
        {
            get { return _SitioWeb; }
            set { _SitioWeb = value; }
        }


        /// <summary>
        /// Sixteen positional parameters, mostly strings. Two adjacent strings, for example
        /// Telefono and Email, can be swapped without a compile error, so named arguments help when
        /// calling it.
        /// </summary>
        public ConfigEmpresa(short IdEmpresa, string Empresa, string CodEmpresa, string Nombre_Hotel, string Razon_Soc, string Ced_Jud, string Telefono, string Email, string Direccion, string Logo, int NFactura, string PrefijoFactura, int NRecibo, int NNotas, string PrefijoRecibo, string SitioWeb)
        {
            this.IdEmpresa = IdEmpresa;
            this.Empresa = Empresa;
            this.CodEmpresa = CodEmpresa;
            this.Nombre_Hotel = Nombre_Hotel;
            this.Razon_Soc = Razon_Soc;
            this.Ced_Jud = Ced_Jud;
            this.Telefono = Telefono;
            this.Email = Email;
            this.Direccion = Direccion;
            this.Logo = Logo;
            this.NFactura = NFactura;
            this.PrefijoFactura = PrefijoFactura;
            this.NRecibo = NRecibo;
            this.NNotas = NNotas;
            this.PrefijoRecibo = PrefijoRecibo;
            this.SitioWeb = SitioWeb;
        }

        /// <summary>
        /// Leaves IdEmpresa and the three counters at 0 and every string null.
        /// </summary>
        public ConfigEmpresa()
            : base()
        {

        }
    }

    /// <summary>
    /// The largest holder here, made of counters, prefixes, flags, dates, short values and printer
    /// names. Its one rule is the tiempo_sesion setter, which raises anything below 15 to 15. Every
    /// other member is a plain store.
    /// </summary>
    public class ConfigFront
    {
        private int _id_tabl;

        public int id_tabl
        {
            get { return _id_tabl; }
            set { _id_tabl = value; }
        }
        private int _id_cuenta;

        public int id_cuenta
        {
            get { return _id_cuenta; }
            set { _id_cuenta = value; }
        }
        private int _id_mone;

        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
        }
        /// <summary>
        /// The consec_ counters in this class are plain ints, and none of them advances itself.
        /// Their values change only when a caller sets them.
        /// </summary>
        private int _consec_fact;

        public int consec_fact
        {
            get { return _consec_fact; }
            set { _consec_fact = value; }
        }
        private int _consec_cheque;

        public int consec_cheque
        {
            get { return _consec_cheque; }
            set { _consec_cheque = value; }
        }
        private int _consec_no_factura;

        public int consec_no_factura
        {
            get { return _consec_no_factura; }
            set { _consec_no_factura = value; }
        }
        private int _consec_nota;

        public int consec_nota
        {
            get { return _consec_nota; }
            set { _consec_nota = value; }
        }
        /// <summary>
        /// prefijo_fact and prefijo_no_fact are stored independently of the counters. No member
        /// joins a prefix to a number.
        /// </summary>
        private string _prefijo_fact;

        public string prefijo_fact
        {
            get { return _prefijo_fact; }
            set { _prefijo_fact = value; }
        }
        private string _prefijo_no_fact;

        public string prefijo_no_fact
        {
            get { return _prefijo_no_fact; }
            set { _prefijo_no_fact = value; }
        }
        private int _id_cuenta_cc;

        public int id_cuenta_cc
        {
            get { return _id_cuenta_cc; }
            set { _id_cuenta_cc = value; }
        }
        private bool _impu_diario;

        public bool impu_diario
        {
            get { return _impu_diario; }
            set { _impu_diario = value; }
        }
        /// <summary>
        /// No member relates fecha_ult_cierre to fecha_hotelera. The parameterless constructor
        /// leaves both at DateTime.MinValue.
        /// </summary>
        private DateTime _fecha_ult_cierre;

        public DateTime fecha_ult_cierre
        {
            get { return _fecha_ult_cierre; }
            set { _fecha_ult_cierre = value; }
        }
        private DateTime _fecha_hotelera;

        public DateTime fecha_hotelera
        {
            get { return _fecha_hotelera; }
            set { _fecha_hotelera = value; }
        }
        private bool _acceso_operacional;

        public bool acceso_operacional
        {
            get { return _acceso_operacional; }
            set { _acceso_operacional = value; }
        }
        private bool _prod_fag_1dia;

        public bool prod_fag_1dia
        {
            get { return _prod_fag_1dia; }
            set { _prod_fag_1dia = value; }
        }
        private bool _nrofact_ext;

        public bool nrofact_ext
        {
            get { return _nrofact_ext; }
            set { _nrofact_ext = value; }
        }
        private bool _boleta_factura;

        public bool boleta_factura
        {
            get { return _boleta_factura; }
            set { _boleta_factura = value; }
        }
        private bool _dega_nu_show;

        public bool dega_nu_show
        {
            get { return _dega_nu_show; }
            set { _dega_nu_show = value; }
        }
        private bool _dega_caduco;

        public bool dega_caduco
        {
            get { return _dega_caduco; }
            set { _dega_caduco = value; }
        }
        private bool _recibo_paid_out;

        public bool recibo_paid_out
        {
            get { return _recibo_paid_out; }
            set { _recibo_paid_out = value; }
        }
        private bool _recibo_dega;

        public bool recibo_dega
        {
            get { return _recibo_dega; }
            set { _recibo_dega = value; }
        }
        private bool _recibo_cange;

        public bool recibo_cange
        {
            get { return _recibo_cange; }
            set { _recibo_cange = value; }
        }
        private bool _lina_cfag;

        public bool lina_cfag
        {
            get { return _lina_cfag; }
            set { _lina_cfag = value; }
        }
        private int _consec_reserva;

        public int consec_reserva
        {
            get { return _consec_reserva; }
            set { _consec_reserva = value; }
        }
        private int _default_nac;

        public int default_nac
        {
            get { return _default_nac; }
            set { _default_nac = value; }
        }
        private int _consec_rooming;

        public int consec_rooming
        {
            get { return _consec_rooming; }
            set { _consec_rooming = value; }
        }
        private bool _imprimir_res_conf;

        public bool imprimir_res_conf
        {
            get { return _imprimir_res_conf; }
            set { _imprimir_res_conf = value; }
        }
        /// <summary>
        /// Any int is accepted, including 0 or negative values. Nothing in this class compares it
        /// against consec_cheque.
        /// </summary>
        private int _max_cheques;

        public int max_cheques
        {
            get { return _max_cheques; }
            set { _max_cheques = value; }
        }
        private string _libro;

        public string libro
        {
            get { return _libro; }
            set { _libro = value; }
        }
        private bool _asto_automatico;

        public bool asto_automatico
        {
            get { return _asto_automatico; }
            set { _asto_automatico = value; }
        }
        private bool _mantenimiento;

        public bool mantenimiento
        {
            get { return _mantenimiento; }
            set { _mantenimiento = value; }
        }
        private int _id_ralo;

        public int id_ralo
        {
            get { return _id_ralo; }
            set { _id_ralo = value; }
        }
        private int _numero_tcf;

        public int numero_tcf
        {
            get { return _numero_tcf; }
            set { _numero_tcf = value; }
        }
        private bool _procesa_llamada;

        public bool procesa_llamada
        {
            get { return _procesa_llamada; }
            set { _procesa_llamada = value; }
        }
        private bool _integra_asiento;

        public bool integra_asiento
        {
            get { return _integra_asiento; }
            set { _integra_asiento = value; }
        }
        /// <summary>
        /// consec_cierre and dias_cierre are independent ints. dias_cierre has the same name and
        /// type as ConfigCierre.dias_cierre.
        /// </summary>
        private int _consec_cierre;

        public int consec_cierre
        {
            get { return _consec_cierre; }
            set { _consec_cierre = value; }
        }
        private int _dias_cierre;

        public int dias_cierre
        {
            get { return _dias_cierre; }
            set { _dias_cierre = value; }
        }
        private int _consec_dega;

        public int consec_dega
        {
            get { return _consec_dega; }
            set { _consec_dega = value; }
        }
        private string _prefijo_dega;

        public string prefijo_dega
        {
            get { return _prefijo_dega; }
            set { _prefijo_dega = value; }
        }
        private string _prefijo_dapt;

        public string prefijo_dapt
        {
            get { return _prefijo_dapt; }
            set { _prefijo_dapt = value; }
        }
        private int _consec_dapt;

        public int consec_dapt
        {
            get { return _consec_dapt; }
            set { _consec_dapt = value; }
        }
        private bool _recibo_dapt;

        public bool recibo_dapt
        {
            get { return _recibo_dapt; }
            set { _recibo_dapt = value; }
        }
        private bool _impr_cierre;

        public bool impr_cierre
        {
            get { return _impr_cierre; }
            set { _impr_cierre = value; }
        }
        private string _prt_name;

        public string prt_name
        {
            get { return _prt_name; }
            set { _prt_name = value; }
        }
        private bool _limpia_sucia;

        public bool limpia_sucia
        {
            get { return _limpia_sucia; }
            set { _limpia_sucia = value; }
        }

        /// <summary>
        /// lineas_facturas and copias_factura accept any int, with no lower or upper limit
        /// enforced.
        /// </summary>
        private int _lineas_facturas;

        public int lineas_facturas
        {
            get { return _lineas_facturas; }
            set { _lineas_facturas = value; }
        }

        private int _copias_factura;

        public int copias_factura
        {
            get { return _copias_factura; }
            set { _copias_factura = value; }
        }

        private bool _tarjeta_registro;
        
        public bool tarjeta_registro
        {
            get { return _tarjeta_registro; }
            set { _tarjeta_registro = value; }
        }
        private int _consec_cdivisa;

        public int consec_cdivisa
        {
            get { return _consec_cdivisa; }
            set { _consec_cdivisa = value; }
        }
        private bool _dia_in_out;

        public bool dia_in_out
        {
            get { return _dia_in_out; }
            set { _dia_in_out = value; }
        }
        /// <summary>
        /// Only stored here, and nothing in this class sets or clears it on its own.
        /// </summary>
        private bool _cerrando;

        public bool cerrando
        {
            get { return _cerrando; }
            set { _cerrando = value; }
        }
        /// <summary>
        /// cheque_factura, contabil and pventa are short, so each is limited to -32768 through
        /// 32767, and the constructor needs short arguments for them.
        /// </summary>
        private short _cheque_factura;

        public short cheque_factura
        {
            get { return _cheque_factura; }
            set { _cheque_factura = value; }
        }
        private short _contabil;

        public short contabil
        {
            get { return _contabil; }
            set { _contabil = value; }
        }
        private short _pventa;

        public short pventa
        {
            get { return _pventa; }
            set { _pventa = value; }
        }
        private bool _rese_precio_medio;

        public bool rese_precio_medio
        {
            get { return _rese_precio_medio; }
            set { _rese_precio_medio = value; }
        }
        private bool _auto_prorroga;

        public bool auto_prorroga
        {
            get { return _auto_prorroga; }
            set { _auto_prorroga = value; }
        }
        private string _DirBK;

        public string DirBK
        {
            get { return _DirBK; }
            set { _DirBK = value; }
        }
        /// <summary>
        /// The four int fields that follow it are stored without any relation between origin and
        /// destination values.
        /// </summary>
        private int _id_multabl;

        public int id_multabl
        {
            get { return _id_multabl; }
            set { _id_multabl = value; }
        }
        private int _teldestino;

        public int teldestino
        {
            get { return _teldestino; }
            set { _teldestino = value; }
        }
        private int _telorigen;

        public int telorigen
        {
            get { return _telorigen; }
            set { _telorigen = value; }
        }
        private int _chadestino;

        public int chadestino
        {
            get { return _chadestino; }
            set { _chadestino = value; }
        }
        private int _chaorigen;

        public int chaorigen
        {
            get { return _chaorigen; }
            set { _chaorigen = value; }
        }
        private string _cier_password;

        public string cier_password
        {
            get { return _cier_password; }
            set { _cier_password = value; }
        }
        private bool _tarj_reg_1lin;

        public bool tarj_reg_1lin
        {
            get { return _tarj_reg_1lin; }
            set { _tarj_reg_1lin = value; }
        }
        private bool _tarj_reg_1lin_rese;

        public bool tarj_reg_1lin_rese
        {
            get { return _tarj_reg_1lin_rese; }
            set { _tarj_reg_1lin_rese = value; }
        }
        private bool _tarj_reg_1lin_room;

        public bool tarj_reg_1lin_room
        {
            get { return _tarj_reg_1lin_room; }
            set { _tarj_reg_1lin_room = value; }
        }

        /// <summary>
        /// Only the setter enforces the minimum. The parameterless constructor never runs the
        /// setter, so a default-built instance reads 0 here until something assigns the property.
        /// </summary>
        private int _tiempo_sesion;

        /// <summary>
        /// Stores the incoming value first, then raises it to 15 if it falls short. For example, 10
        /// becomes 15, 15 stays 15, -3 becomes 15 and 60 stays 60. There is no upper limit.
        /// </summary>
        public int tiempo_sesion
        {
            get { return _tiempo_sesion; }
            set 
            {
                _tiempo_sesion = value;
                // The check reads the backing field after assignment, so the stored value is never
                // left below 15 once the setter has run.
                if (_tiempo_sesion < 15)
                {
                    _tiempo_sesion = 15;
                }
            }
        }

        /// <summary>
        /// The four printer-name strings are independent. None falls back to another when null, and
        /// this class does not open or check any of them.
        /// </summary>
        private string _impresora_sys;

        public string impresora_sys
        {
            get { return _impresora_sys; }
            set { _impresora_sys = value; }
        }

        private string _impresora_sys_cheq;

        public string impresora_sys_cheq
        {
            get { return _impresora_sys_cheq; }
            set { _impresora_sys_cheq = value; }
        }

        private string _impresora_sys_fact;

        public string impresora_sys_fact
        {
            get { return _impresora_sys_fact; }
            set { _impresora_sys_fact = value; }
        }

        private string _impresora_sys_rec;

        public string impresora_sys_rec
        {
            get { return _impresora_sys_rec; }
            set { _impresora_sys_rec = value; }
        }

        /// <summary>
        /// A plain flag stored as given, and nothing in this class reads it.
        /// </summary>
        private bool _impresion_dir_fact;

        public bool impresion_dir_fact
        {
            get { return _impresion_dir_fact; }
            set { _impresion_dir_fact = value; }
        }

        /// <summary>
        /// Takes every value positionally, the parameter list continuing across the three lines.
        /// Because it assigns through the properties, tiempo_sesion passes the 15 minimum here, and
        /// every other value is stored unchanged. Long runs of bool and int parameters mean a
        /// shifted argument still compiles, so an inserted parameter must be added in the same
        /// place at every call site.
        /// </summary>
        public ConfigFront(int id_tabl, int id_cuenta, int id_mone, int consec_fact, int consec_cheque, int consec_no_factura, int consec_nota, string prefijo_fact, string prefijo_no_fact, int id_cuenta_cc, bool impu_diario, DateTime fecha_ult_cierre, DateTime fecha_hotelera, bool acceso_operacional, bool prod_fag_1dia, bool nrofact_ext, bool boleta_factura, bool dega_nu_show, bool dega_caduco, bool recibo_paid_out, bool recibo_dega, bool recibo_cange, bool lina_cfag, int consec_reserva, int default_nac, int consec_rooming, bool imprimir_res_conf, int max_cheques, string libro, bool asto_automatico, bool mantenimiento, int id_ralo, int numero_tcf, bool procesa_llamada, bool integra_asiento, int consec_cierre, int dias_cierre, int consec_dega, string prefijo_dega, string prefijo_dapt, int consec_dapt, bool recibo_dapt, bool impr_cierre, string prt_name, bool limpia_sucia, int lineas_facturas, int copias_factura, bool tarjeta_registro, int consec_cdivisa, bool dia_in_out, bool cerrando, short cheque_factura, short contabil, short pventa, bool rese_precio_medio, bool auto_prorroga, string DirBK, int id_multabl, int teldestino, int telorigen, int chadestino, int chaorigen, string cier_password, bool tarj_reg_1lin, bool tarj_reg_1lin_rese, bool tarj_reg_1lin_room,int tiempo_sesion
        ,string impresora_sys, string impresora_sys_cheq, string impresora_sys_fact, string impresora_sys_rec
        ,bool impresion_dir_fact)
        {
            this.id_tabl = id_tabl;
            this.id_cuenta = id_cuenta;
            this.id_mone = id_mone;
            this.consec_fact = consec_fact;
            this.consec_cheque = consec_cheque;
            this.consec_no_factura = consec_no_factura;
            this.consec_nota = consec_nota;
            this.prefijo_fact = prefijo_fact;
            this.prefijo_no_fact = prefijo_no_fact;
            this.id_cuenta_cc = id_cuenta_cc;
            this.impu_diario = impu_diario;
            this.fecha_ult_cierre = fecha_ult_cierre;
            this.fecha_hotelera = fecha_hotelera;
            this.acceso_operacional = acceso_operacional;
            this.prod_fag_1dia = prod_fag_1dia;
            this.nrofact_ext = nrofact_ext;
            this.boleta_factura = boleta_factura;
            this.dega_nu_show = dega_nu_show;
            this.dega_caduco = dega_caduco;
            this.recibo_paid_out = recibo_paid_out;
            this.recibo_dega = recibo_dega;
            this.recibo_cange = recibo_cange;
            this.lina_cfag = lina_cfag;
            this.consec_reserva = consec_reserva;
            this.default_nac = default_nac;
            this.consec_rooming = consec_rooming;
            this.imprimir_res_conf = imprimir_res_conf;
            this.max_cheques = max_cheques;
            this.libro = libro;
            this.asto_automatico = asto_automatico;
            this.mantenimiento = mantenimiento;
            this.id_ralo = id_ralo;
            this.numero_tcf = numero_tcf;
            this.procesa_llamada = procesa_llamada;
            this.integra_asiento = integra_asiento;
            this.consec_cierre = consec_cierre;
            this.dias_cierre = dias_cierre;
            this.consec_dega = consec_dega;
            this.prefijo_dega = prefijo_dega;
            this.prefijo_dapt = prefijo_dapt;
            this.consec_dapt = consec_dapt;
            this.recibo_dapt = recibo_dapt;
            this.impr_cierre = impr_cierre;
            this.prt_name = prt_name;
            this.limpia_sucia = limpia_sucia;
            this.lineas_facturas = lineas_facturas;
            this.copias_factura = copias_factura;
            this.tarjeta_registro = tarjeta_registro;
            this.consec_cdivisa = consec_cdivisa;
            this.dia_in_out = dia_in_out;
            this.cerrando = cerrando;
            this.cheque_factura = cheque_factura;
            this.contabil = contabil;
            this.pventa = pventa;
            this.rese_precio_medio = rese_precio_medio;
            this.auto_prorroga = auto_prorroga;
            this.DirBK = DirBK;
            this.id_multabl = id_multabl;
            this.teldestino = teldestino;
            this.telorigen = telorigen;
            this.chadestino = chadestino;
            this.chaorigen = chaorigen;
            this.cier_password = cier_password;
            this.tarj_reg_1lin = tarj_reg_1lin;
            this.tarj_reg_1lin_rese = tarj_reg_1lin_rese;
            this.tarj_reg_1lin_room = tarj_reg_1lin_room;
            // Goes through the clamping setter, so a caller passing 10 gets an object whose
            // tiempo_sesion reads 15, not 10.
            this.tiempo_sesion = tiempo_sesion;
            this.impresora_sys = impresora_sys;
            this.impresora_sys_cheq = impresora_sys_cheq;
            this.impresora_sys_fact = impresora_sys_fact;
            this.impresora_sys_rec = impresora_sys_rec;
            this.impresion_dir_fact = impresion_dir_fact;
        }

        /// <summary>
        /// Leaves every number at 0, every flag false, every string null and both dates at
        /// DateTime.MinValue. tiempo_sesion stays 0 because the setter's minimum is never applied.
        /// </summary>
        public ConfigFront()
            : base()
        {

        }

    }
}
