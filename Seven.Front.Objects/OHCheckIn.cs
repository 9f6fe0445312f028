/*
 * Carries one record of 38 values as a mutable object: integer keys, two DateTime values, a double
 * precio, two float amounts, bool flags and strings. The parameterless constructor leaves every
 * value at its type default. The 28-argument constructor fills the first group, and the
 * 38-argument one also fills nro_reserva through lider. Every property reads and writes its
 * backing field directly with no checks, so ranges, date order and nulls are whatever the caller
 * supplies.
 */
using System;

namespace Seven.Front.Objects
{
    public class OHCheckIn
    {
        #region Propiedades

        private int _id_face;

        private int _adosada_a;

        private int _id_dega;

        private int _id_mone;

        private int _id_faca;

        private int _id_grup;

        private int _id_habi;

        private int _id_dcto;

        private int _id_cont;

        private int _id_ralo;

        private int _id_uhab;

        /// <summary>
        /// When unset, both DateTime fields hold DateTime.MinValue, because DateTime is a value
        /// type and cannot be null. Nothing here checks that fecha_sal comes after fecha_ent.
        /// </summary>
        private DateTime _fecha_ent;

        private DateTime _fecha_sal;

        /// <summary>
        /// precio is a double, while Prepagado and ImporteFacturas are floats. Arithmetic mixing
        /// them is done in double, and the float amounts keep only about seven significant digits.
        /// </summary>
        private double _precio;

        private string _observaciones;

        private bool _vip;

        private string _referencia;

        private string _tar_cred;

        private bool _sin_equip;

        private bool _credito;

        private int _id_room;

        private int _id_rese;

        private int _id_vuel;

        /// <summary>
        /// Unlike the other keys, this one is a short, so values outside -32768..32767 cannot be
        /// stored. An int from the caller needs an explicit cast, which wraps rather than failing
        /// in the default unchecked context.
        /// </summary>
        private short _id_origen;

        private int _id_venta;

        private int _id_oper;

        private bool _CambiaPrecio;

        private bool _eliminado;

        /// <summary>
        /// This field and the nine after it are filled only by the 38-argument constructor or by
        /// their setters. After either of the other constructors, the ints and floats are 0 and the
        /// strings are null.
        /// </summary>
        private int _nro_reserva;

        private int _nro_rooming;

        private string _operador;

        private string _origen_reg;

        private int _FacturaAgencia;

        private float _Prepagado;

        private float _ImporteFacturas;

        private string _cod_mone;

        private string _desc_grup;

        private string _lider;

        #endregion

        #region Constructores

        /// <summary>
        /// Leaves numbers at 0, flags false, strings null and both dates at DateTime.MinValue.
        /// Callers then fill the values through the setters.
        /// </summary>
        public OHCheckIn()
        {
        }

        /// <summary>
        /// Fills the first 28 values and leaves the last ten at 0 or null. Each parameter shares
        /// its property's name, so the this. prefix is what sends the value to the property.
        /// Without it, each line would assign the parameter to itself and the field would keep its
        /// default.
        /// </summary>
        public OHCheckIn(int id_face, int adosada_a, int id_dega, int id_mone, int id_faca, int id_grup, int id_habi, int id_dcto, int id_cont, int id_ralo, int id_uhab, DateTime fecha_ent, DateTime fecha_sal, double precio, string observaciones, bool vip, string referencia, string tar_cred, bool sin_equip, bool credito, int id_room, int id_rese, int id_vuel, short id_origen, int id_venta, int id_oper, bool CambiaPrecio, bool eliminado)
        {
            this.id_face = id_face;
            this.adosada_a = adosada_a;
            this.id_dega = id_dega;
            this.id_mone = id_mone;
            this.id_faca = id_faca;
            this.id_grup = id_grup;
            this.id_habi = id_habi;
            this.id_dcto = id_dcto;
            this.id_cont = id_cont;
            this.id_ralo = id_ralo;
            this.id_uhab = id_uhab;
            this.fecha_ent = fecha_ent;
            this.fecha_sal = fecha_sal;
            this.precio = precio;
            this.observaciones = observaciones;
            this.vip = vip;
            this.referencia = referencia;
            this.tar_cred = tar_cred;
            this.sin_equip = sin_equip;
            this.credito = credito;
            this.id_room = id_room;
            this.id_rese = id_rese;
            this.id_vuel = id_vuel;
            this.id_origen = id_origen;
            this.id_venta = id_venta;
            this.id_oper = id_oper;
            this.CambiaPrecio = CambiaPrecio;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// Repeats the 28-argument assignments in the same order and then adds the ten trailing
        /// values. Arguments are positional and many share a type, so swapping two of them compiles
        /// without error, for example Prepagado and ImporteFacturas.
        /// </summary>
        public OHCheckIn(int id_face, int adosada_a, int id_dega, int id_mone, int id_faca, int id_grup, int id_habi, int id_dcto, int id_cont, int id_ralo, int id_uhab, DateTime fecha_ent, DateTime fecha_sal, double precio, string observaciones, bool vip, string referencia, string tar_cred, bool sin_equip, bool credito, int id_room, int id_rese, int id_vuel, short id_origen, int id_venta, int id_oper, bool CambiaPrecio, bool eliminado, int nro_reserva, int nro_rooming, string operador, string origen_reg, int FacturaAgencia, float Prepagado, float ImporteFacturas, string cod_mone, string desc_grup, string lider)
        {
            this.id_face = id_face;
            this.adosada_a = adosada_a;
            this.id_dega = id_dega;
            this.id_mone = id_mone;
            this.id_faca = id_faca;
            this.id_grup = id_grup;
            this.id_habi = id_habi;
            this.id_dcto = id_dcto;
            this.id_cont = id_cont;
            this.id_ralo = id_ralo;
            this.id_uhab = id_uhab;
            this.fecha_ent = fecha_ent;
            this.fecha_sal = fecha_sal;
            this.precio = precio;
            this.observaciones = observaciones;
            this.vip = vip;
            this.referencia = referencia;
            this.tar_cred = tar_cred;
            this.sin_equip = sin_equip;
            this.credito = credito;
            this.id_room = id_room;
            this.id_rese = id_rese;
            this.id_vuel = id_vuel;
            this.id_origen = id_origen;
            this.id_venta = id_venta;
            this.id_oper = id_oper;
            this.CambiaPrecio = CambiaPrecio;
            this.eliminado = eliminado;
            this.nro_reserva = nro_reserva;
            this.nro_rooming = nro_rooming;
            this.operador = operador;
            this.origen_reg = origen_reg;
            this.FacturaAgencia = FacturaAgencia;
            this.Prepagado = Prepagado;
            this.ImporteFacturas = ImporteFacturas;
            this.cod_mone = cod_mone;
            this.desc_grup = desc_grup;
            this.lider = lider;
        }

        #endregion

        #region Definició de propiedats

        /// <summary>
        /// This and every property below pass values straight to and from their backing fields.
        /// There is no conversion or change notification, so a set value comes back unchanged.
        /// </summary>
        public int id_face
        {
            get { return _id_face; }
            set { _id_face = value; }
        }

        public int adosada_a
        {
            get { return _adosada_a; }
            set { _adosada_a = value; }
        }

        public int id_dega
        {
            get { return _id_dega; }
            set { _id_dega = value; }
        }

        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
        }

        public int id_faca
        {
            get { return _id_faca; }
            set { _id_faca = value; }
        }

        public int id_grup
        {
            get { return _id_grup; }
            set { _id_grup = value; }
        }

        public int id_habi
        {
            get { return _id_habi; }
            set { _id_habi = value; }
        }

        public int id_dcto
        {
            get { return _id_dcto; }
            set { _id_dcto = value; }
        }

        public int id_cont
        {
            get { return _id_cont; }
            set { _id_cont = value; }
        }

        public int id_ralo
        {
            get { return _id_ralo; }
            set { _id_ralo = value; }
        }

        public int id_uhab
        {
            get { return _id_uhab; }
            set { _id_uhab = value; }
        }

        public DateTime fecha_ent
        {
            get { return _fecha_ent; }
            set { _fecha_ent = value; }
        }

        public DateTime fecha_sal
        {
            get { return _fecha_sal; }
            set { _fecha_sal = value; }
        }

        public double precio
        {
            get { return _precio; }
            set { _precio = value; }
        }

        /// <summary>
        /// observaciones, referencia and tar_cred are stored exactly as given, null included.
        /// Nothing here trims them or limits their length.
        /// </summary>
        public string observaciones
        {
            get { return _observaciones; }
            set { _observaciones = value; }
        }

        public bool vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        public string referencia
        {
            get { return _referencia; }
            set { _referencia = value; }
        }

        public string tar_cred
        {
            get { return _tar_cred; }
            set { _tar_cred = value; }
        }

        public bool sin_equip
        {
            get { return _sin_equip; }
            set { _sin_equip = value; }
        }

        public bool credito
        {
            get { return _credito; }
            set { _credito = value; }
        }

        public int id_room
        {
            get { return _id_room; }
            set { _id_room = value; }
        }

        public int id_rese
        {
            get { return _id_rese; }
            set { _id_rese = value; }
        }

        public int id_vuel
        {
            get { return _id_vuel; }
            set { _id_vuel = value; }
        }

        /// <summary>
        /// The getter returns a short. Comparing it with the int vFil_id_origen in OHCheckInFiltro
        /// widens it implicitly, but assigning that int back here needs a cast.
        /// </summary>
        public short id_origen
        {
            get { return _id_origen; }
            set { _id_origen = value; }
        }

        public int id_venta
        {
            get { return _id_venta; }
            set { _id_venta = value; }
        }

        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }

        public bool CambiaPrecio
        {
            get { return _CambiaPrecio; }
            set { _CambiaPrecio = value; }
        }

        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

        public int nro_reserva
        {
            get { return _nro_reserva; }
            set { _nro_reserva = value; }
        }

        public int nro_rooming
        {
            get { return _nro_rooming; }
            set { _nro_rooming = value; }
        }

        public string operador
        {
            get { return _operador; }
            set { _operador = value; }
        }

        public string origen_reg
        {
            get { return _origen_reg; }
            set { _origen_reg = value; }
        }

        public int FacturaAgencia
        {
            get { return _FacturaAgencia; }
            set { _FacturaAgencia = value; }
        }

        /// <summary>
        /// Because precio is a double, converting it to float to compare with these amounts can
        /// change it. For example, 0.1 as a double does not equal (double)0.1f.
        /// </summary>
        public float Prepagado
        {
            get { return _Prepagado; }
            set { _Prepagado = value; }
        }

        public float ImporteFacturas
        {
            get { return _ImporteFacturas; }
            set { _ImporteFacturas = value; }
        }

        public string cod_mone
        {
            get { return _cod_mone; }
            set { _cod_mone = value; }
        }

        public string desc_grup
        {
            get { return _desc_grup; }
            set { _desc_grup = value; }
        }

        public string lider
        {
            get { return _lider; }
            set { _lider = value; }
        }
        #endregion
    }
}
