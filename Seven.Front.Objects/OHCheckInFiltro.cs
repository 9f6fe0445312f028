/*
 * Stores search criteria as pairs: a bool Fil_ member beside a vFil_ value with the same suffix,
 * for example Fil_id_grup with vFil_id_grup. Each of the two dates also has an int _modo member
 * and a second DateTime whose name ends in 2. The class only stores these values and never reads a
 * flag, so the code that consumes it decides how a flag and its value combine. Many suffixes match
 * OHCheckIn members, but id_thab, id_naci and nombre have no counterpart there.
 */
using System;

namespace Seven.Front.Objects
{
    public class OHCheckInFiltro
    {
        #region Propiedades

        /// <summary>
        /// With the parameterless constructor, every Fil_ flag starts false until a setter changes
        /// it.
        /// </summary>
        private bool _Fil_fecha_ent;

        private int _Fil_fecha_ent_modo;

        /// <summary>
        /// An unset DateTime is DateTime.MinValue, which is a valid date. The value alone cannot
        /// show whether it was ever set, so only the paired flag separates the two cases.
        /// </summary>
        private DateTime _vFil_fecha_ent;

        private DateTime _vFil_fecha_ent2;

        private bool _Fil_fecha_sal;

        private int _Fil_fecha_sal_modo;

        private DateTime _vFil_fecha_sal;

        private DateTime _vFil_fecha_sal2;

        private bool _Fil_id_grup;

        /// <summary>
        /// vFil_id_grup is an int, the same type as OHCheckIn.id_grup, so values copy across
        /// without conversion.
        /// </summary>
        private int _vFil_id_grup;

        private bool _Fil_nro_reserva;

        private int _vFil_nro_reserva;

        private bool _Fil_nro_rooming;

        private int _vFil_nro_rooming;

        private bool _Fil_id_thab;

        private int _vFil_id_thab;

        private bool _Fil_id_uhab;

        private int _vFil_id_uhab;

        private bool _Fil_id_vuel;

        private int _vFil_id_vuel;

        private bool _Fil_id_cont;

        private int _vFil_id_cont;

        private bool _Fil_id_naci;

        private int _vFil_id_naci;

        private bool _Fil_id_mone;

        private int _vFil_id_mone;

        private bool _Fil_nombre;

        /// <summary>
        /// vFil_nombre is null until it is set, and the text is stored as given with no trimming or
        /// case change.
        /// </summary>
        private string _vFil_nombre;

        private bool _Fil_adosada_a;

        private int _vFil_adosada_a;

        private bool _Fil_vip;

        /// <summary>
        /// Both members of this pair are bool, so they hold two separate values. A false vFil_vip
        /// is just as much a stored value as a true one.
        /// </summary>
        private bool _vFil_vip;

        private bool _Fil_id_venta;

        private int _vFil_id_venta;

        private bool _Fil_id_oper;

        private int _vFil_id_oper;

        private bool _Fil_id_origen;

        /// <summary>
        /// This field is an int, while OHCheckIn.id_origen is a short. A value such as 40000 fits
        /// here but cannot be held by any id_origen.
        /// </summary>
        private int _vFil_id_origen;

        #endregion

        #region Constructores
        /// <summary>
        /// Leaves flags false, ints and _modo members at 0, vFil_nombre null and all four dates at
        /// DateTime.MinValue.
        /// </summary>
        public OHCheckInFiltro()
        {
        }

        /// <summary>
        /// Takes 34 arguments, each flag directly before its value. Because bool does not convert
        /// to int, moving a flag into a value slot fails to compile. Swapping two ints, such as
        /// vFil_id_grup and vFil_nro_reserva, compiles without error. The this. prefix is required
        /// because the parameters share the property names.
        /// </summary>
        public OHCheckInFiltro(bool Fil_fecha_ent, DateTime vFil_fecha_ent, bool Fil_fecha_sal, DateTime vFil_fecha_sal, bool Fil_id_grup, int vFil_id_grup, bool Fil_nro_reserva, int vFil_nro_reserva, bool Fil_nro_rooming, int vFil_nro_rooming, bool Fil_id_thab, int vFil_id_thab, bool Fil_id_uhab, int vFil_id_uhab, bool Fil_id_vuel, int vFil_id_vuel, bool Fil_id_cont, int vFil_id_cont, bool Fil_id_naci, int vFil_id_naci, bool Fil_id_mone, int vFil_id_mone, bool Fil_nombre, string vFil_nombre, bool Fil_adosada_a, int vFil_adosada_a, bool Fil_vip, bool vFil_vip, bool Fil_id_venta, int vFil_id_venta, bool Fil_id_oper, int vFil_id_oper, bool Fil_id_origen, int vFil_id_origen)
        {
            this.Fil_fecha_ent = Fil_fecha_ent;
            this.Fil_fecha_ent_modo = Fil_fecha_ent_modo;
            this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
            this.Fil_fecha_sal = Fil_fecha_sal;
            this.Fil_fecha_sal_modo = Fil_fecha_sal_modo;
            this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
            this.Fil_id_grup = Fil_id_grup;
            this.vFil_id_grup = vFil_id_grup;
            this.Fil_nro_reserva = Fil_nro_reserva;
            this.vFil_nro_reserva = vFil_nro_reserva;
            this.Fil_nro_rooming = Fil_nro_rooming;
            this.vFil_nro_rooming = vFil_nro_rooming;
            this.Fil_id_thab = Fil_id_thab;
            this.vFil_id_thab = vFil_id_thab;
            this.Fil_id_uhab = Fil_id_uhab;
            this.vFil_id_uhab = vFil_id_uhab;
            this.Fil_id_vuel = Fil_id_vuel;
            this.vFil_id_vuel = vFil_id_vuel;
            this.Fil_id_cont = Fil_id_cont;
            this.vFil_id_cont = vFil_id_cont;
            this.Fil_id_naci = Fil_id_naci;
            this.vFil_id_naci = vFil_id_naci;
            this.Fil_id_mone = Fil_id_mone;
            this.vFil_id_mone = vFil_id_mone;
            this.Fil_nombre = Fil_nombre;
            this.vFil_nombre = vFil_nombre;
            this.Fil_adosada_a = Fil_adosada_a;
            this.vFil_adosada_a = vFil_adosada_a;
            this.Fil_vip = Fil_vip;
            this.vFil_vip = vFil_vip;
            this.Fil_id_venta = Fil_id_venta;
            this.vFil_id_venta = vFil_id_venta;
            this.Fil_id_oper = Fil_id_oper;
            this.vFil_id_oper = vFil_id_oper;
            this.Fil_id_origen = Fil_id_origen;
            this.vFil_id_origen = vFil_id_origen;
        }
        #endregion

        #region Definició de propiedats

        /// <summary>
        /// Each property below stores only its own value. Setting a vFil_ value does not set its
        /// Fil_ flag, and setting a flag does not set its value, so the two must be assigned
        /// separately.
        /// </summary>
        public bool Fil_fecha_ent
        {
            get { return _Fil_fecha_ent; }
            set { _Fil_fecha_ent = value; }
        }

        public int Fil_fecha_ent_modo
        {
            get { return _Fil_fecha_ent_modo; }
            set { _Fil_fecha_ent_modo = value; }
        }

        public DateTime vFil_fecha_ent
        {
            get { return _vFil_fecha_ent; }
            set { _vFil_fecha_ent = value; }
        }

        /// <summary>
        /// vFil_fecha_ent2 and vFil_fecha_sal2 are independent DateTime values. Nothing here
        /// requires them to fall after vFil_fecha_ent or vFil_fecha_sal.
        /// </summary>
        public DateTime vFil_fecha_ent2
        {
            get { return _vFil_fecha_ent2; }
            set { _vFil_fecha_ent2 = value; }
        }

        public bool Fil_fecha_sal
        {
            get { return _Fil_fecha_sal; }
            set { _Fil_fecha_sal = value; }
        }

        public int Fil_fecha_sal_modo
        {
            get { return _Fil_fecha_sal_modo; }
            set { _Fil_fecha_sal_modo = value; }
        }

        public DateTime vFil_fecha_sal
        {
            get { return _vFil_fecha_sal; }
            set { _vFil_fecha_sal = value; }
        }

        public DateTime vFil_fecha_sal2
        {
            get { return _vFil_fecha_sal2; }
            set { _vFil_fecha_sal2 = value; }
        }

        public bool Fil_id_grup
        {
            get { return _Fil_id_grup; }
            set { _Fil_id_grup = value; }
        }

        public int vFil_id_grup
        {
            get { return _vFil_id_grup; }
            set { _vFil_id_grup = value; }
        }

        public bool Fil_nro_reserva
        {
            get { return _Fil_nro_reserva; }
            set { _Fil_nro_reserva = value; }
        }

        public int vFil_nro_reserva
        {
            get { return _vFil_nro_reserva; }
            set { _vFil_nro_reserva = value; }
        }

        public bool Fil_nro_rooming
        {
            get { return _Fil_nro_rooming; }
            set { _Fil_nro_rooming = value; }
        }

        public int vFil_nro_rooming
        {
            get { return _vFil_nro_rooming; }
            set { _vFil_nro_rooming = value; }
        }

        public bool Fil_id_thab
        {
            get { return _Fil_id_thab; }
            set { _Fil_id_thab = value; }
        }

        public int vFil_id_thab
        {
            get { return _vFil_id_thab; }
            set { _vFil_id_thab = value; }
        }

        public bool Fil_id_uhab
        {
            get { return _Fil_id_uhab; }
            set { _Fil_id_uhab = value; }
        }

        public int vFil_id_uhab
        {
            get { return _vFil_id_uhab; }
            set { _vFil_id_uhab = value; }
        }

        public bool Fil_id_vuel
        {
            get { return _Fil_id_vuel; }
            set { _Fil_id_vuel = value; }
        }

        public int vFil_id_vuel
        {
            get { return _vFil_id_vuel; }
            set { _vFil_id_vuel = value; }
        }

        public bool Fil_id_cont
        {
            get { return _Fil_id_cont; }
            set { _Fil_id_cont = value; }
        }

        public int vFil_id_cont
        {
            get { return _vFil_id_cont; }
            set { _vFil_id_cont = value; }
        }

        public bool Fil_id_naci
        {
            get { return _Fil_id_naci; }
            set { _Fil_id_naci = value; }
        }

        public int vFil_id_naci
        {
            get { return _vFil_id_naci; }
            set { _vFil_id_naci = value; }
        }

        public bool Fil_id_mone
        {
            get { return _Fil_id_mone; }
            set { _Fil_id_mone = value; }
        }

        public int vFil_id_mone
        {
            get { return _vFil_id_mone; }
            set { _vFil_id_mone = value; }
        }

        public bool Fil_nombre
        {
            get { return _Fil_nombre; }
            set { _Fil_nombre = value; }
        }

        public string vFil_nombre
        {
            get { return _vFil_nombre; }
            set { _vFil_nombre = value; }
        }

        public bool Fil_adosada_a
        {
            get { return _Fil_adosada_a; }
            set { _Fil_adosada_a = value; }
        }

        public int vFil_adosada_a
        {
            get { return _vFil_adosada_a; }
            set { _vFil_adosada_a = value; }
        }

        public bool Fil_vip
        {
            get { return _Fil_vip; }
            set { _Fil_vip = value; }
        }

        public bool vFil_vip
        {
            get { return _vFil_vip; }
            set { _vFil_vip = value; }
        }

        public bool Fil_id_venta
        {
            get { return _Fil_id_venta; }
            set { _Fil_id_venta = value; }
        }

        public int vFil_id_venta
        {
            get { return _vFil_id_venta; }
            set { _vFil_id_venta = value; }
        }

        public bool Fil_id_oper
        {
            get { return _Fil_id_oper; }
            set { _Fil_id_oper = value; }
        }

        public int vFil_id_oper
        {
            get { return _vFil_id_oper; }
            set { _vFil_id_oper = value; }
        }

        public bool Fil_id_origen
        {
            get { return _Fil_id_origen; }
            set { _Fil_id_origen = value; }
        }

        public int vFil_id_origen
        {
            get { return _vFil_id_origen; }
            set { _vFil_id_origen = value; }
        }
        #endregion
    }
}
