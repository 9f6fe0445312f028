/*
 * Holds one set of front-office settings as a mutable object: seventy private fields, each exposed
 * through a public property with the same name minus the leading underscore. Callers either use
 * the parameterless constructor and then set properties one at a time, or pass every value
 * positionally to the full constructor, which sends each argument through its property setter.
 * Every setter except tiempo_sesion stores its value unchanged; tiempo_sesion raises anything
 * below 15 to 15. No member reads another, so the only ordering concern is the constructor's long
 * parameter list.
 */
using System;

namespace Seven.Front.Objects
{
    public class ConfigFront
    {
        /// <summary>
        /// Backing fields start at their type defaults. An object built with the parameterless
        /// constructor has 0 in every int and short, false in every bool, null in every string and
        /// DateTime.MinValue in both DateTime fields until the matching setters run.
        /// </summary>
        private int _id_tabl;
        private int _id_cuenta;
        private int _id_mone;
        /// <summary>
        /// The consec_ values are plain int storage: consec_fact, consec_cheque, consec_no_factura,
        /// consec_nota, and later consec_reserva, consec_rooming, consec_cierre, consec_dega,
        /// consec_dapt and consec_cdivisa. This class never increments them and accepts zero or
        /// negative values.
        /// </summary>
        private int _consec_fact;
        private int _consec_cheque;
        private int _consec_no_factura;
        private int _consec_nota;
        /// <summary>
        /// The prefijo_ strings are stored exactly as given, null and empty included, with no
        /// trimming or length check.
        /// </summary>
        private string _prefijo_fact;
        private string _prefijo_no_fact;
        private int _id_cuenta_cc;
        private bool _impu_diario;
        /// <summary>
        /// fecha_ult_cierre and fecha_hotelera are stored as given. Their DateTime.Kind is not
        /// converted, and nothing checks that one precedes the other.
        /// </summary>
        private DateTime _fecha_ult_cierre;
        private DateTime _fecha_hotelera;
        private bool _acceso_operacional;
        private bool _prod_fag_1dia;
        private bool _nrofact_ext;
        private bool _boleta_factura;
        private bool _dega_nu_show;
        private bool _dega_caduco;
        private bool _recibo_paid_out;
        private bool _recibo_dega;
        private bool _recibo_cange;
        private bool _lina_cfag;
        private int _consec_reserva;
        private int _default_nac;
        private int _consec_rooming;
        private bool _imprimir_res_conf;
        /// <summary>
        /// max_cheques is only stored here; nothing in this class compares any count against it.
        /// </summary>
        private int _max_cheques;
        private string _libro;
        private bool _asto_automatico;
        private bool _mantenimiento;
        private int _id_ralo;
        private int _numero_tcf;
        private bool _procesa_llamada;
        private bool _integra_asiento;
        private int _consec_cierre;
        private int _dias_cierre;
        private int _consec_dega;
        private string _prefijo_dega;
        private string _prefijo_dapt;
        private int _consec_dapt;
        private bool _recibo_dapt;
        private bool _impr_cierre;
        private string _prt_name;
        private bool _limpia_sucia;
        /// <summary>
        /// lineas_facturas and copias_factura have no lower bound, unlike tiempo_sesion, so 0 or
        /// negative values are kept as set.
        /// </summary>
        private int _lineas_facturas;
        private int _copias_factura;
        private bool _tarjeta_registro;
        private int _consec_cdivisa;
        private bool _dia_in_out;
        /// <summary>
        /// Setting cerrando, or any other bool here, has no side effect inside this class; it only
        /// changes the stored flag.
        /// </summary>
        private bool _cerrando;
        /// <summary>
        /// cheque_factura, contabil and pventa are short rather than int. A caller converting from
        /// an int must cast, and values outside -32768 to 32767 cannot be held.
        /// </summary>
        private short _cheque_factura;
        private short _contabil;
        private short _pventa;
        private bool _rese_precio_medio;
        private bool _auto_prorroga;
        private string _DirBK;
        private int _id_multabl;
        /// <summary>
        /// teldestino, telorigen, chadestino and chaorigen are four independent ints; no relation
        /// between the destino and origen values is checked.
        /// </summary>
        private int _teldestino;
        private int _telorigen;
        private int _chadestino;
        private int _chaorigen;
        private string _cier_password;
        private bool _tarj_reg_1lin;
        /// <summary>
        /// Backing value for tiempo_sesion. Reads return it directly, so the minimum of 15 applies
        /// only to values that have gone through the setter.
        /// </summary>
        private int _tiempo_sesion;
        /// <summary>
        /// The four impresora_sys strings use the same suffixes (none, _cheq, _fact, _rec) as the
        /// four impresora strings of ConfigUsuario; this class neither combines nor compares the
        /// two sets.
        /// </summary>
        private string _impresora_sys;
        private string _impresora_sys_cheq;
        private string _impresora_sys_fact;
        private string _impresora_sys_rec;
        private bool _impresion_dir_fact;
    
        /// <summary>
        /// Leaves every field at its type default. In particular, tiempo_sesion reads 0 here, below
        /// the 15 its setter enforces, until a value is assigned.
        /// </summary>
        public ConfigFront() { }

        /// <summary>
        /// Takes all seventy values positionally, in field-declaration order, and assigns each
        /// through its property, so a call must match that order exactly. Neighbouring parameters
        /// of the same type, such as the long runs of ints or bools, can be swapped without a
        /// compile error.
        /// </summary>
        public ConfigFront(int id_tabl, int id_cuenta, int id_mone, int consec_fact, int consec_cheque, int consec_no_factura, int consec_nota, string prefijo_fact, string prefijo_no_fact, int id_cuenta_cc, bool impu_diario, DateTime fecha_ult_cierre, DateTime fecha_hotelera, bool acceso_operacional, bool prod_fag_1dia, bool nrofact_ext, bool boleta_factura, bool dega_nu_show, bool dega_caduco, bool recibo_paid_out, bool recibo_dega, bool recibo_cange, bool lina_cfag, int consec_reserva, int default_nac, int consec_rooming, bool imprimir_res_conf, int max_cheques, string libro, bool asto_automatico, bool mantenimiento, int id_ralo, int numero_tcf, bool procesa_llamada, bool integra_asiento, int consec_cierre, int dias_cierre, int consec_dega, string prefijo_dega, string prefijo_dapt, int consec_dapt, bool recibo_dapt, bool impr_cierre, string prt_name, bool limpia_sucia, int lineas_facturas, int copias_factura, bool tarjeta_registro, int consec_cdivisa, bool dia_in_out, bool cerrando, short cheque_factura, short contabil, short pventa, bool rese_precio_medio, bool auto_prorroga, string DirBK, int id_multabl, int teldestino, int telorigen, int chadestino, int chaorigen, string cier_password, bool tarj_reg_1lin, int tiempo_sesion, string impresora_sys, string impresora_sys_cheq, string impresora_sys_fact, string impresora_sys_rec, bool impresion_dir_fact)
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
            // Inside this constructor, this.DirBK is the property and the bare DirBK is the
            // parameter, because the parameter keeps the property's capitalised name.
            this.DirBK = DirBK;
            this.id_multabl = id_multabl;
            this.teldestino = teldestino;
            this.telorigen = telorigen;
            this.chadestino = chadestino;
            this.chaorigen = chaorigen;
            this.cier_password = cier_password;
            this.tarj_reg_1lin = tarj_reg_1lin;
            // This assignment goes through the property, so a tiempo_sesion argument below 15 is
            // stored as 15 even when the object is built with this constructor.
            this.tiempo_sesion = tiempo_sesion;
            this.impresora_sys = impresora_sys;
            this.impresora_sys_cheq = impresora_sys_cheq;
            this.impresora_sys_fact = impresora_sys_fact;
            this.impresora_sys_rec = impresora_sys_rec;
            this.impresion_dir_fact = impresion_dir_fact;
        }

        /// <summary>
        /// From here on, each getter and setter is a plain pass-through to its backing field,
        /// except tiempo_sesion.
        /// </summary>
        public int id_tabl { get { return _id_tabl; } set { _id_tabl = value; } }

        public int id_cuenta { get { return _id_cuenta; } set { _id_cuenta = value; } }

        public int id_mone { get { return _id_mone; } set { _id_mone = value; } }

        public int consec_fact { get { return _consec_fact; } set { _consec_fact = value; } }

        public int consec_cheque { get { return _consec_cheque; } set { _consec_cheque = value; } }

        public int consec_no_factura { get { return _consec_no_factura; } set { _consec_no_factura = value; } }

        public int consec_nota { get { return _consec_nota; } set { _consec_nota = value; } }

        public string prefijo_fact { get { return _prefijo_fact; } set { _prefijo_fact = value; } }

        public string prefijo_no_fact { get { return _prefijo_no_fact; } set { _prefijo_no_fact = value; } }

        public int id_cuenta_cc { get { return _id_cuenta_cc; } set { _id_cuenta_cc = value; } }

        public bool impu_diario { get { return _impu_diario; } set { _impu_diario = value; } }

        public DateTime fecha_ult_cierre { get { return _fecha_ult_cierre; } set { _fecha_ult_cierre = value; } }

        public DateTime fecha_hotelera { get { return _fecha_hotelera; } set { _fecha_hotelera = value; } }

        public bool acceso_operacional { get { return _acceso_operacional; } set { _acceso_operacional = value; } }

        public bool prod_fag_1dia { get { return _prod_fag_1dia; } set { _prod_fag_1dia = value; } }

        public bool nrofact_ext { get { return _nrofact_ext; } set { _nrofact_ext = value; } }

        public bool boleta_factura { get { return _boleta_factura; } set { _boleta_factura = value; } }

        public bool dega_nu_show { get { return _dega_nu_show; } set { _dega_nu_show = value; } }

        public bool dega_caduco { get { return _dega_caduco; } set { _dega_caduco = value; } }

        public bool recibo_paid_out { get { return _recibo_paid_out; } set { _recibo_paid_out = value; } }

        public bool recibo_dega { get { return _recibo_dega; } set { _recibo_dega = value; } }

        public bool recibo_cange { get { return _recibo_cange; } set { _recibo_cange = value; } }

        public bool lina_cfag { get { return _lina_cfag; } set { _lina_cfag = value; } }

        public int consec_reserva { get { return _consec_reserva; } set { _consec_reserva = value; } }

        public int default_nac { get { return _default_nac; } set { _default_nac = value; } }

        public int consec_rooming { get { return _consec_rooming; } set { _consec_rooming = value; } }

        public bool imprimir_res_conf { get { return _imprimir_res_conf; } set { _imprimir_res_conf = value; } }

        public int max_cheques { get { return _max_cheques; } set { _max_cheques = value; } }

        public string libro { get { return _libro; } set { _libro = value; } }

        public bool asto_automatico { get { return _asto_automatico; } set { _asto_automatico = value; } }

        public bool mantenimiento { get { return _mantenimiento; } set { _mantenimiento = value; } }

        public int id_ralo { get { return _id_ralo; } set { _id_ralo = value; } }

        public int numero_tcf { get { return _numero_tcf; } set { _numero_tcf = value; } }

        public bool procesa_llamada { get { return _procesa_llamada; } set { _procesa_llamada = value; } }

        public bool integra_asiento { get { return _integra_asiento; } set { _integra_asiento = value; } }

        public int consec_cierre { get { return _consec_cierre; } set { _consec_cierre = value; } }

        public int dias_cierre { get { return _dias_cierre; } set { _dias_cierre = value; } }

        public int consec_dega { get { return _consec_dega; } set { _consec_dega = value; } }

        public string prefijo_dega { get { return _prefijo_dega; } set { _prefijo_dega = value; } }

        public string prefijo_dapt { get { return _prefijo_dapt; } set { _prefijo_dapt = value; } }

        public int consec_dapt { get { return _consec_dapt; } set { _consec_dapt = value; } }

        public bool recibo_dapt { get { return _recibo_dapt; } set { _recibo_dapt = value; } }

        public bool impr_cierre { get { return _impr_cierre; } set { _impr_cierre = value; } }

        public string prt_name { get { return _prt_name; } set { _prt_name = value; } }

        public bool limpia_sucia { get { return _limpia_sucia; } set { _limpia_sucia = value; } }

        public int lineas_facturas { get { return _lineas_facturas; } set { _lineas_facturas = value; } }

        public int copias_factura { get { return _copias_factura; } set { _copias_factura = value; } }

        public bool tarjeta_registro { get { return _tarjeta_registro; } set { _tarjeta_registro = value; } }

        public int consec_cdivisa { get { return _consec_cdivisa; } set { _consec_cdivisa = value; } }

        public bool dia_in_out { get { return _dia_in_out; } set { _dia_in_out = value; } }

        public bool cerrando { get { return _cerrando; } set { _cerrando = value; } }

        public short cheque_factura { get { return _cheque_factura; } set { _cheque_factura = value; } }

        public short contabil { get { return _contabil; } set { _contabil = value; } }

        public short pventa { get { return _pventa; } set { _pventa = value; } }

        public bool rese_precio_medio { get { return _rese_precio_medio; } set { _rese_precio_medio = value; } }

        public bool auto_prorroga { get { return _auto_prorroga; } set { _auto_prorroga = value; } }

        public string DirBK { get { return _DirBK; } set { _DirBK = value; } }

        public int id_multabl { get { return _id_multabl; } set { _id_multabl = value; } }

        public int teldestino { get { return _teldestino; } set { _teldestino = value; } }

        public int telorigen { get { return _telorigen; } set { _telorigen = value; } }

        public int chadestino { get { return _chadestino; } set { _chadestino = value; } }

        public int chaorigen { get { return _chaorigen; } set { _chaorigen = value; } }

        public string cier_password { get { return _cier_password; } set { _cier_password = value; } }

        public bool tarj_reg_1lin { get { return _tarj_reg_1lin; } set { _tarj_reg_1lin = value; } }

        /// <summary>
        /// Applies a floor of 15 on write and no upper limit. Setting 10 or -5 stores 15, setting
        /// 15 stores 15, setting 30 stores 30, and int.MaxValue is kept as is.
        /// </summary>
        public int tiempo_sesion {
            get
            {
                return _tiempo_sesion; 
            }
            set
            {
                _tiempo_sesion = value;
                // The comparison is strict, so exactly 15 passes through unchanged and only 14 and
                // lower are replaced.
                if (_tiempo_sesion < 15)
                {
                    _tiempo_sesion = 15;
                }
            } 
        }

        public string impresora_sys { get { return _impresora_sys; } set { _impresora_sys = value; } }

        public string impresora_sys_cheq { get { return _impresora_sys_cheq; } set { _impresora_sys_cheq = value; } }

        public string impresora_sys_fact { get { return _impresora_sys_fact; } set { _impresora_sys_fact = value; } }

        public string impresora_sys_rec { get { return _impresora_sys_rec; } set { _impresora_sys_rec = value; } }

        /// <summary>
        /// impresion_dir_fact is a plain bool; this class does not link it to impresora_sys_fact or
        /// to any other printer string.
        /// </summary>
        public bool impresion_dir_fact { get { return _impresion_dir_fact; } set { _impresion_dir_fact = value; } }
    }
}
