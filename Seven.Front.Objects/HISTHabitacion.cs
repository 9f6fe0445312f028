/*
 * Carries a large set of settings as independent mutable properties. Each property has its own
 * private backing field, and its getter and setter only return or assign that field. Most settings
 * are a bool next to one value, or next to a first and second value of the same type, for ids and
 * for three kinds of dates. A few bools stand alone. Nothing in the class reads one property from
 * another, so callers may fill it through the full constructor or set properties one at a time in
 * any order, and the meaning of the flags and values is left to the code that uses the object.
 */
using System;

namespace Seven.Front.Objects
{
    /// <summary>
    /// Every member is public and settable and the type is a class, so an instance can be changed
    /// after construction, and every reference to the same instance sees those changes.
    /// </summary>
    public class HISTHabitacion
    {
        /// <summary>
        /// The id_habi group is one flag and two ints; built with the parameterless constructor
        /// they start as false, 0 and 0.
        /// </summary>
        bool _Fil_id_habi;
        int _vFil_id_habi;
        int _vFil_id_habi2;
        /// <summary>
        /// Date groups keep DateTime values exactly as set, time of day included, so nothing here
        /// trims a value to the start of its day or checks that the second date is not before the
        /// first.
        /// </summary>
        bool _Fil_fecha_ent;
        DateTime _vFil_fecha_ent;
        DateTime _vFil_fecha_ent2;
        bool _Fil_fecha_sal;
        DateTime _vFil_fecha_sal;
        DateTime _vFil_fecha_sal2;
        /// <summary>
        /// The estancia group has the same flag-plus-two-dates shape as the ent and sal groups
        /// above it.
        /// </summary>
        bool _Fil_fecha_estancia;
        DateTime _vFil_fecha_estancia;
        DateTime _vFil_fecha_estancia2;
        /// <summary>
        /// From here on most groups hold one value instead of two, so only the flag and that single
        /// value exist for them.
        /// </summary>
        bool _Fil_id_agen;
        int _vFil_id_agen;
        bool _Fil_id_cont;
        int _vFil_id_cont;
        bool _Fil_id_merc;
        int _vFil_id_merc;
        bool _Fil_id_venta;
        int _vFil_id_venta;
        bool _Fil_nro_reserva;
        int _vFil_nro_reserva;
        bool _Fil_nro_rooming;
        int _vFil_nro_rooming;
        bool _Fil_id_ralo;
        int _vFil_id_ralo;
        bool _Fil_id_mone;
        int _vFil_id_mone;
        bool _Fil_id_thab;
        int _vFil_id_thab;
        /// <summary>
        /// In the vip and credito groups the value is itself a bool, so flag and value share a
        /// type; true then false means the flag is on and the value is false.
        /// </summary>
        bool _Fil_vip;
        bool _vFil_vip;
        bool _Fil_credito;
        bool _vFil_credito;
        bool _Fil_id_oper;
        int _vFil_id_oper;
        bool _Fil_referencia;
        string _vFil_referencia;
        bool _Fil_grupo;
        string _vFil_grupo;
        bool _Fil_nro_faca;
        int _vFil_nro_faca;
        bool _Fil_observaciones;
        string _vFil_observaciones;
        bool _Fil_id_care;
        int _vFil_id_care;
        /// <summary>
        /// These two are lone flags with no value field; only their true or false state is carried.
        /// </summary>
        bool _Fil_check_in_anul;
        bool _Fil_salidas_hotelera;
        bool _Fil_id_origen;
        int _vFil_id_origen;
        bool _Fil_nombre_reserv;
        string _vFil_nombre_reserv;
        /// <summary>
        /// detallar_estancias has no Fil_ prefix and no value partner; it is a standalone bool like
        /// the two above it.
        /// </summary>
        bool _detallar_estancias;

        /// <summary>
        /// Leaves every field at its default: bools false, ints 0, DateTime fields at
        /// default(DateTime), which equals DateTime.MinValue, and strings null.
        /// </summary>
        public HISTHabitacion() { }

        /// <summary>
        /// Takes every setting by position, in field order. There are no optional parameters, so a
        /// call with one argument too few or too many fails to compile instead of shifting values.
        /// Many neighbouring parameters share a type, though, so a swap between them still
        /// compiles.
        /// </summary>
        public HISTHabitacion(bool Fil_id_habi, int vFil_id_habi, int vFil_id_habi2, bool Fil_fecha_ent, DateTime vFil_fecha_ent, DateTime vFil_fecha_ent2, bool Fil_fecha_sal, DateTime vFil_fecha_sal, DateTime vFil_fecha_sal2, bool Fil_fecha_estancia, DateTime vFil_fecha_estancia, DateTime vFil_fecha_estancia2, bool Fil_id_agen, int vFil_id_agen, bool Fil_id_cont, int vFil_id_cont, bool Fil_id_merc, int vFil_id_merc, bool Fil_id_venta, int vFil_id_venta, bool Fil_nro_reserva, int vFil_nro_reserva, bool Fil_nro_rooming, int vFil_nro_rooming, bool Fil_id_ralo, int vFil_id_ralo, bool Fil_id_mone, int vFil_id_mone, bool Fil_id_thab, int vFil_id_thab, bool Fil_vip, bool vFil_vip, bool Fil_credito, bool vFil_credito, bool Fil_id_oper, int vFil_id_oper, bool Fil_referencia, string vFil_referencia, bool Fil_grupo, string vFil_grupo, bool Fil_nro_faca, int vFil_nro_faca, bool Fil_observaciones, string vFil_observaciones, bool Fil_id_care, int vFil_id_care, bool Fil_check_in_anul, bool Fil_salidas_hotelera, bool Fil_id_origen, int vFil_id_origen, bool Fil_nombre_reserv, string vFil_nombre_reserv, bool detallar_estancias)
        {
            // Assignments go through the properties, and those only write their backing fields, so
            // the order of these lines has no effect on the result.
            this.Fil_id_habi = Fil_id_habi;
            // Passing vFil_id_habi 9 and vFil_id_habi2 5 stores 9 and 5 as given; nothing reorders
            // them into a low and high pair.
            this.vFil_id_habi = vFil_id_habi;
            this.vFil_id_habi2 = vFil_id_habi2;
            this.Fil_fecha_ent = Fil_fecha_ent;
            this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
            this.Fil_fecha_sal = Fil_fecha_sal;
            this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
            this.Fil_fecha_estancia = Fil_fecha_estancia;
            this.vFil_fecha_estancia = vFil_fecha_estancia;
            this.vFil_fecha_estancia2 = vFil_fecha_estancia2;
            this.Fil_id_agen = Fil_id_agen;
            this.vFil_id_agen = vFil_id_agen;
            this.Fil_id_cont = Fil_id_cont;
            this.vFil_id_cont = vFil_id_cont;
            this.Fil_id_merc = Fil_id_merc;
            this.vFil_id_merc = vFil_id_merc;
            this.Fil_id_venta = Fil_id_venta;
            this.vFil_id_venta = vFil_id_venta;
            this.Fil_nro_reserva = Fil_nro_reserva;
            this.vFil_nro_reserva = vFil_nro_reserva;
            this.Fil_nro_rooming = Fil_nro_rooming;
            this.vFil_nro_rooming = vFil_nro_rooming;
            this.Fil_id_ralo = Fil_id_ralo;
            this.vFil_id_ralo = vFil_id_ralo;
            this.Fil_id_mone = Fil_id_mone;
            this.vFil_id_mone = vFil_id_mone;
            this.Fil_id_thab = Fil_id_thab;
            this.vFil_id_thab = vFil_id_thab;
            // Fil_vip, vFil_vip, Fil_credito and vFil_credito arrive as four bools in a row, and
            // only their position keeps them apart.
            this.Fil_vip = Fil_vip;
            this.vFil_vip = vFil_vip;
            this.Fil_credito = Fil_credito;
            this.vFil_credito = vFil_credito;
            this.Fil_id_oper = Fil_id_oper;
            this.vFil_id_oper = vFil_id_oper;
            this.Fil_referencia = Fil_referencia;
            this.vFil_referencia = vFil_referencia;
            this.Fil_grupo = Fil_grupo;
            this.vFil_grupo = vFil_grupo;
            this.Fil_nro_faca = Fil_nro_faca;
            this.vFil_nro_faca = vFil_nro_faca;
            this.Fil_observaciones = Fil_observaciones;
            this.vFil_observaciones = vFil_observaciones;
            this.Fil_id_care = Fil_id_care;
            this.vFil_id_care = vFil_id_care;
            // Fil_check_in_anul, Fil_salidas_hotelera and Fil_id_origen are three more bools in a
            // row, so they can be transposed with no compile error in the same way.
            this.Fil_check_in_anul = Fil_check_in_anul;
            this.Fil_salidas_hotelera = Fil_salidas_hotelera;
            this.Fil_id_origen = Fil_id_origen;
            this.vFil_id_origen = vFil_id_origen;
            this.Fil_nombre_reserv = Fil_nombre_reserv;
            this.vFil_nombre_reserv = vFil_nombre_reserv;
            // Last parameter and last assignment. A new setting added to the class also needs a
            // parameter and an assignment here if the full constructor is to cover it.
            this.detallar_estancias = detallar_estancias;

        }

        /// <summary>
        /// Setting this to false does not clear vFil_id_habi or vFil_id_habi2; they keep their last
        /// values.
        /// </summary>
        public bool Fil_id_habi
        {
            get
            {
                return _Fil_id_habi;
            }
            set
            {
                _Fil_id_habi = value;
            }
        }
        public int vFil_id_habi
        {
            get
            {
                return _vFil_id_habi;
            }
            set
            {
                _vFil_id_habi = value;
            }
        }

        /// <summary>
        /// Second int of the id_habi group. Nothing ties it to vFil_id_habi, so a pair set as 5 and
        /// 3 is kept as 5 and 3.
        /// </summary>
        public int vFil_id_habi2
        {
            get
            {
                return _vFil_id_habi2;
            }
            set
            {
                _vFil_id_habi2 = value;
            }
        }

        public bool Fil_fecha_ent
        {
            get
            {
                return _Fil_fecha_ent;
            }
            set
            {
                _Fil_fecha_ent = value;
            }
        }
        /// <summary>
        /// Stores the DateTime unchanged, including its Kind and time of day, so two values on the
        /// same calendar day can still compare unequal.
        /// </summary>
        public DateTime vFil_fecha_ent
        {
            get
            {
                return _vFil_fecha_ent;
            }
            set
            {
                _vFil_fecha_ent = value;
            }
        }

        /// <summary>
        /// Second date of the ent group; it holds default(DateTime) until a value is assigned.
        /// </summary>
        public DateTime vFil_fecha_ent2
        {
            get
            {
                return _vFil_fecha_ent2;
            }
            set
            {
                _vFil_fecha_ent2 = value;
            }
        }

        public bool Fil_fecha_sal
        {
            get
            {
                return _Fil_fecha_sal;
            }
            set
            {
                _Fil_fecha_sal = value;
            }
        }
        public DateTime vFil_fecha_sal
        {
            get
            {
                return _vFil_fecha_sal;
            }
            set
            {
                _vFil_fecha_sal = value;
            }
        }

        /// <summary>
        /// Second date of the sal group; like the ent pair, it may be set earlier than
        /// vFil_fecha_sal, and the setter accepts that.
        /// </summary>
        public DateTime vFil_fecha_sal2
        {
            get
            {
                return _vFil_fecha_sal2;
            }
            set
            {
                _vFil_fecha_sal2 = value;
            }
        }

        /// <summary>
        /// Flag of the estancia group; turning it off does not reset the two estancia dates.
        /// </summary>
        public bool Fil_fecha_estancia
        {
            get
            {
                return _Fil_fecha_estancia;
            }
            set
            {
                _Fil_fecha_estancia = value;
            }
        }
        public DateTime vFil_fecha_estancia
        {
            get
            {
                return _vFil_fecha_estancia;
            }
            set
            {
                _vFil_fecha_estancia = value;
            }
        }

        public DateTime vFil_fecha_estancia2
        {
            get
            {
                return _vFil_fecha_estancia2;
            }
            set
            {
                _vFil_fecha_estancia2 = value;
            }
        }

        /// <summary>
        /// Flag of the single-valued id_agen group; unlike id_habi, there is no second int for it.
        /// </summary>
        public bool Fil_id_agen
        {
            get
            {
                return _Fil_id_agen;
            }
            set
            {
                _Fil_id_agen = value;
            }
        }
        public int vFil_id_agen
        {
            get
            {
                return _vFil_id_agen;
            }
            set
            {
                _vFil_id_agen = value;
            }
        }

        public bool Fil_id_cont
        {
            get
            {
                return _Fil_id_cont;
            }
            set
            {
                _Fil_id_cont = value;
            }
        }
        public int vFil_id_cont
        {
            get
            {
                return _vFil_id_cont;
            }
            set
            {
                _vFil_id_cont = value;
            }
        }

        public bool Fil_id_merc
        {
            get
            {
                return _Fil_id_merc;
            }
            set
            {
                _Fil_id_merc = value;
            }
        }
        public int vFil_id_merc
        {
            get
            {
                return _vFil_id_merc;
            }
            set
            {
                _vFil_id_merc = value;
            }
        }

        public bool Fil_id_venta
        {
            get
            {
                return _Fil_id_venta;
            }
            set
            {
                _Fil_id_venta = value;
            }
        }
        public int vFil_id_venta
        {
            get
            {
                return _vFil_id_venta;
            }
            set
            {
                _vFil_id_venta = value;
            }
        }

        public bool Fil_nro_reserva
        {
            get
            {
                return _Fil_nro_reserva;
            }
            set
            {
                _Fil_nro_reserva = value;
            }
        }
        /// <summary>
        /// A plain int with no range check; zero and negative numbers are stored as readily as
        /// positive ones.
        /// </summary>
        public int vFil_nro_reserva
        {
            get
            {
                return _vFil_nro_reserva;
            }
            set
            {
                _vFil_nro_reserva = value;
            }
        }

        public bool Fil_nro_rooming
        {
            get
            {
                return _Fil_nro_rooming;
            }
            set
            {
                _Fil_nro_rooming = value;
            }
        }
        public int vFil_nro_rooming
        {
            get
            {
                return _vFil_nro_rooming;
            }
            set
            {
                _vFil_nro_rooming = value;
            }
        }

        public bool Fil_id_ralo
        {
            get
            {
                return _Fil_id_ralo;
            }
            set
            {
                _Fil_id_ralo = value;
            }
        }
        public int vFil_id_ralo
        {
            get
            {
                return _vFil_id_ralo;
            }
            set
            {
                _vFil_id_ralo = value;
            }
        }

        public bool Fil_id_mone
        {
            get
            {
                return _Fil_id_mone;
            }
            set
            {
                _Fil_id_mone = value;
            }
        }
        public int vFil_id_mone
        {
            get
            {
                return _vFil_id_mone;
            }
            set
            {
                _vFil_id_mone = value;
            }
        }

        public bool Fil_id_thab
        {
            get
            {
                return _Fil_id_thab;
            }
            set
            {
                _Fil_id_thab = value;
            }
        }
        public int vFil_id_thab
        {
            get
            {
                return _vFil_id_thab;
            }
            set
            {
                _vFil_id_thab = value;
            }
        }

        public bool Fil_vip
        {
            get
            {
                return _Fil_vip;
            }
            set
            {
                _Fil_vip = value;
            }
        }
        /// <summary>
        /// Independent of Fil_vip: Fil_vip true with vFil_vip false can be stored, and so can the
        /// reverse.
        /// </summary>
        public bool vFil_vip
        {
            get
            {
                return _vFil_vip;
            }
            set
            {
                _vFil_vip = value;
            }
        }

        public bool Fil_credito
        {
            get
            {
                return _Fil_credito;
            }
            set
            {
                _Fil_credito = value;
            }
        }
        /// <summary>
        /// Like vFil_vip, this bool is set on its own and does not follow Fil_credito.
        /// </summary>
        public bool vFil_credito
        {
            get
            {
                return _vFil_credito;
            }
            set
            {
                _vFil_credito = value;
            }
        }

        public bool Fil_id_oper
        {
            get
            {
                return _Fil_id_oper;
            }
            set
            {
                _Fil_id_oper = value;
            }
        }
        public int vFil_id_oper
        {
            get
            {
                return _vFil_id_oper;
            }
            set
            {
                _vFil_id_oper = value;
            }
        }

        public bool Fil_referencia
        {
            get
            {
                return _Fil_referencia;
            }
            set
            {
                _Fil_referencia = value;
            }
        }
        /// <summary>
        /// The string reference is stored as is, so null is accepted here and returned unchanged by
        /// the getter.
        /// </summary>
        public string vFil_referencia
        {
            get
            {
                return _vFil_referencia;
            }
            set
            {
                _vFil_referencia = value;
            }
        }

        public bool Fil_grupo
        {
            get
            {
                return _Fil_grupo;
            }
            set
            {
                _Fil_grupo = value;
            }
        }
        /// <summary>
        /// Stored without trimming or case change, so values that differ only in spacing or case
        /// stay distinct.
        /// </summary>
        public string vFil_grupo
        {
            get
            {
                return _vFil_grupo;
            }
            set
            {
                _vFil_grupo = value;
            }
        }

        public bool Fil_nro_faca
        {
            get
            {
                return _Fil_nro_faca;
            }
            set
            {
                _Fil_nro_faca = value;
            }
        }
        public int vFil_nro_faca
        {
            get
            {
                return _vFil_nro_faca;
            }
            set
            {
                _vFil_nro_faca = value;
            }
        }

        public bool Fil_observaciones
        {
            get
            {
                return _Fil_observaciones;
            }
            set
            {
                _Fil_observaciones = value;
            }
        }
        /// <summary>
        /// Same pass-through string storage as vFil_referencia; null stays null.
        /// </summary>
        public string vFil_observaciones
        {
            get
            {
                return _vFil_observaciones;
            }
            set
            {
                _vFil_observaciones = value;
            }
        }

        public bool Fil_id_care
        {
            get
            {
                return _Fil_id_care;
            }
            set
            {
                _Fil_id_care = value;
            }
        }
        public int vFil_id_care
        {
            get
            {
                return _vFil_id_care;
            }
            set
            {
                _vFil_id_care = value;
            }
        }

        /// <summary>
        /// Setting this writes only its own field; there is no companion value to keep in step.
        /// </summary>
        public bool Fil_check_in_anul
        {
            get
            {
                return _Fil_check_in_anul;
            }
            set
            {
                _Fil_check_in_anul = value;
            }
        }

        public bool Fil_salidas_hotelera
        {
            get
            {
                return _Fil_salidas_hotelera;
            }
            set
            {
                _Fil_salidas_hotelera = value;
            }
        }

        /// <summary>
        /// Unlike the two lone flags above, this one has an int partner, vFil_id_origen.
        /// </summary>
        public bool Fil_id_origen
        {
            get
            {
                return _Fil_id_origen;
            }
            set
            {
                _Fil_id_origen = value;
            }
        }
        public int vFil_id_origen
        {
            get
            {
                return _vFil_id_origen;
            }
            set
            {
                _vFil_id_origen = value;
            }
        }

        public bool Fil_nombre_reserv
        {
            get
            {
                return _Fil_nombre_reserv;
            }
            set
            {
                _Fil_nombre_reserv = value;
            }
        }
        /// <summary>
        /// Holds null until assigned when the parameterless constructor is used.
        /// </summary>
        public string vFil_nombre_reserv
        {
            get
            {
                return _vFil_nombre_reserv;
            }
            set
            {
                _vFil_nombre_reserv = value;
            }
        }

        /// <summary>
        /// Backs the standalone detallar_estancias bool; it is false until set when built with the
        /// parameterless constructor.
        /// </summary>
        public bool detallar_estancias
        {
            get
            {
                return _detallar_estancias;
            }
            set
            {
                _detallar_estancias = value;
            }
        }
    }
}
