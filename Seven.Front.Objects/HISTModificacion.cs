/*
 * Holds a set of settings as independent mutable properties, most of them a bool next to one value
 * or next to a first and second value of the same type. Each getter returns, and each setter
 * assigns, only its own backing field, so the object has no rules of its own and properties can be
 * set in any order. Several groups have the same names as groups in HISTHabitacion, but the two
 * classes share no base type, so a change to one does not reach the other.
 */
using System;

namespace Seven.Front.Objects
{
    /// <summary>
    /// Public and settable throughout, so any holder of a reference can change any setting after
    /// construction.
    /// </summary>
    public class HISTModificacion
    {
        /// <summary>
        /// The fecha_cambio group, a flag with two dates, comes first here and is the only group of
        /// the three-field kind that HISTHabitacion lacks.
        /// </summary>
        bool _Fil_fecha_cambio;
        DateTime _vFil_fecha_cambio;
        DateTime _vFil_fecha_cambio2;
        /// <summary>
        /// The id_habi, fecha_ent and fecha_sal groups have the same shape as in HISTHabitacion:
        /// one flag and two values of one type.
        /// </summary>
        bool _Fil_id_habi;
        int _vFil_id_habi;
        int _vFil_id_habi2;
        bool _Fil_fecha_ent;
        DateTime _vFil_fecha_ent;
        DateTime _vFil_fecha_ent2;
        bool _Fil_fecha_sal;
        DateTime _vFil_fecha_sal;
        DateTime _vFil_fecha_sal2;
        /// <summary>
        /// From here every group has a single value: id_cont, nombre, id_ralo, id_dcto, id_mone and
        /// id_oper.
        /// </summary>
        bool _Fil_id_cont;
        int _vFil_id_cont;
        bool _Fil_nombre;
        string _vFil_nombre;
        bool _Fil_id_ralo;
        int _vFil_id_ralo;
        bool _Fil_id_dcto;
        int _vFil_id_dcto;
        bool _Fil_id_mone;
        int _vFil_id_mone;
        bool _Fil_id_oper;
        int _vFil_id_oper;
        /// <summary>
        /// credito pairs a bool flag with a bool value, so the two can be swapped with no compile
        /// error.
        /// </summary>
        bool _Fil_credito;
        bool _vFil_credito;

        /// <summary>
        /// Leaves bools false, ints 0, DateTime fields at default(DateTime) and vFil_nombre null.
        /// </summary>
        public HISTModificacion() { }

        /// <summary>
        /// Positional parameters in field order, with no optional ones. vFil_fecha_cambio and
        /// vFil_fecha_cambio2 are both DateTime, so passing them in reverse compiles and is stored
        /// reversed.
        /// </summary>
        public HISTModificacion(bool Fil_fecha_cambio, DateTime vFil_fecha_cambio, DateTime vFil_fecha_cambio2, bool Fil_id_habi, int vFil_id_habi, int vFil_id_habi2, bool Fil_fecha_ent, DateTime vFil_fecha_ent, DateTime vFil_fecha_ent2, bool Fil_fecha_sal, DateTime vFil_fecha_sal, DateTime vFil_fecha_sal2, bool Fil_id_cont, int vFil_id_cont, bool Fil_nombre, string vFil_nombre, bool Fil_id_ralo, int vFil_id_ralo, bool Fil_id_dcto, int vFil_id_dcto, bool Fil_id_mone, int vFil_id_mone, bool Fil_id_oper, int vFil_id_oper, bool Fil_credito, bool vFil_credito)
        {
            // Each assignment goes through a property that only writes its field, so reordering
            // these lines changes nothing.
            this.Fil_fecha_cambio = Fil_fecha_cambio;
            this.vFil_fecha_cambio = vFil_fecha_cambio;
            this.vFil_fecha_cambio2 = vFil_fecha_cambio2;
            this.Fil_id_habi = Fil_id_habi;
            this.vFil_id_habi = vFil_id_habi;
            this.vFil_id_habi2 = vFil_id_habi2;
            this.Fil_fecha_ent = Fil_fecha_ent;
            this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
            this.Fil_fecha_sal = Fil_fecha_sal;
            this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
            this.Fil_id_cont = Fil_id_cont;
            this.vFil_id_cont = vFil_id_cont;
            this.Fil_nombre = Fil_nombre;
            this.vFil_nombre = vFil_nombre;
            this.Fil_id_ralo = Fil_id_ralo;
            this.vFil_id_ralo = vFil_id_ralo;
            this.Fil_id_dcto = Fil_id_dcto;
            this.vFil_id_dcto = vFil_id_dcto;
            this.Fil_id_mone = Fil_id_mone;
            this.vFil_id_mone = vFil_id_mone;
            this.Fil_id_oper = Fil_id_oper;
            this.vFil_id_oper = vFil_id_oper;
            // Fil_credito and vFil_credito are the last two arguments and both bools; true, false
            // sets the flag on and the value false.
            this.Fil_credito = Fil_credito;
            this.vFil_credito = vFil_credito;
        }



        /// <summary>
        /// Turning this flag off leaves both fecha_cambio dates as they were.
        /// </summary>
        public bool Fil_fecha_cambio
        {
            get
            {
                return _Fil_fecha_cambio;
            }
            set
            {
                _Fil_fecha_cambio = value;
            }
        }
        public DateTime vFil_fecha_cambio
        {
            get
            {
                return _vFil_fecha_cambio;
            }
            set
            {
                _vFil_fecha_cambio = value;
            }
        }

        /// <summary>
        /// Second date of the fecha_cambio group; no check keeps it on or after vFil_fecha_cambio.
        /// </summary>
        public DateTime vFil_fecha_cambio2
        {
            get
            {
                return _vFil_fecha_cambio2;
            }
            set
            {
                _vFil_fecha_cambio2 = value;
            }
        }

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
        /// Second int of the id_habi group; 7 and 2 are kept as 7 and 2, not reordered.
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

        /// <summary>
        /// Flag for nombre; setting it false does not clear vFil_nombre.
        /// </summary>
        public bool Fil_nombre
        {
            get
            {
                return _Fil_nombre;
            }
            set
            {
                _Fil_nombre = value;
            }
        }
        /// <summary>
        /// Stored as given, with no trimming or null check, so a null set here is returned as null.
        /// </summary>
        public string vFil_nombre
        {
            get
            {
                return _vFil_nombre;
            }
            set
            {
                _vFil_nombre = value;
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

        public bool Fil_id_dcto
        {
            get
            {
                return _Fil_id_dcto;
            }
            set
            {
                _Fil_id_dcto = value;
            }
        }
        /// <summary>
        /// A plain int with no range check, so zero and negative values are accepted.
        /// </summary>
        public int vFil_id_dcto
        {
            get
            {
                return _vFil_id_dcto;
            }
            set
            {
                _vFil_id_dcto = value;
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
        /// Set on its own, separate from Fil_credito: a false flag with a true value can be stored.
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
    }
}
