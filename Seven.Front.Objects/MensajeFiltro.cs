/*
 * Holds twenty-five values as eleven flag and value groups: each Fil_ bool sits beside one or two
 * vFil_ values with the same suffix. The fecha_ent, fecha_sal and fecha_hora groups each carry two
 * DateTime values, the second ending in 2. The id_habi group and the three operador groups carry
 * an int, and the huesped, de, responder_a and texto groups carry a string. No member reads
 * another, so a flag and its value can disagree, and the object keeps them as set.
 */
using System;

namespace Seven.Front.Objects
{
    public class MensajeFiltro
    {
        /// <summary>
        /// Each flag field is declared just before its value fields, and the full constructor
        /// expects its arguments in this same order.
        /// </summary>
        private bool _Fil_id_habi;
        private int _vFil_id_habi;
        private bool _Fil_huesped;
        private string _vFil_huesped;
        /// <summary>
        /// Unlike the date groups in CuentaCasaFiltro and HISTCDFiltro, the three date groups here
        /// have no _modo int. Only the flag and the two DateTime values describe each one.
        /// </summary>
        private bool _Fil_fecha_ent;
        private DateTime _vFil_fecha_ent;
        private DateTime _vFil_fecha_ent2;
        private bool _Fil_fecha_sal;
        private DateTime _vFil_fecha_sal;
        private DateTime _vFil_fecha_sal2;
        private bool _Fil_de;
        private string _vFil_de;
        private bool _Fil_responder_a;
        private string _vFil_responder_a;
        private bool _Fil_fecha_hora;
        private DateTime _vFil_fecha_hora;
        private DateTime _vFil_fecha_hora2;
        private bool _Fil_texto;
        private string _vFil_texto;
        /// <summary>
        /// The three operador groups (plain, _mod and _eli) are separate int criteria, so setting
        /// one flag leaves the other two untouched.
        /// </summary>
        private bool _Fil_operador;
        private int _vFil_operador;
        private bool _Fil_operador_mod;
        private int _vFil_operador_mod;
        private bool _Fil_operador_eli;
        private int _vFil_operador_eli;

        /// <summary>
        /// Every flag starts false, the four ints at 0, the four strings at null and all six
        /// DateTime values at DateTime.MinValue.
        /// </summary>
        public MensajeFiltro()
        {
        }

        /// <summary>
        /// Takes twenty-five positional arguments, and many neighbours share a type. Swapping
        /// vFil_fecha_ent and vFil_fecha_ent2, for example, compiles and only shows when the values
        /// are read, so named arguments keep the mapping clear.
        /// </summary>
        public MensajeFiltro(bool Fil_id_habi, int vFil_id_habi, bool Fil_huesped, string vFil_huesped, bool Fil_fecha_ent, DateTime vFil_fecha_ent, DateTime vFil_fecha_ent2, bool Fil_fecha_sal, DateTime vFil_fecha_sal, DateTime vFil_fecha_sal2, bool Fil_de, string vFil_de, bool Fil_responder_a, string vFil_responder_a, bool Fil_fecha_hora, DateTime vFil_fecha_hora, DateTime vFil_fecha_hora2, bool Fil_texto, string vFil_texto, bool Fil_operador, int vFil_operador, bool Fil_operador_mod, int vFil_operador_mod, bool Fil_operador_eli, int vFil_operador_eli)
        {
            // Each assignment goes through a setter that only stores the value, so the order of
            // these lines does not change the result.
            this.Fil_id_habi = Fil_id_habi;
            this.vFil_id_habi = vFil_id_habi;
            this.Fil_huesped = Fil_huesped;
            this.vFil_huesped = vFil_huesped;
            this.Fil_fecha_ent = Fil_fecha_ent;
            this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
            this.Fil_fecha_sal = Fil_fecha_sal;
            this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
            this.Fil_de = Fil_de;
            this.vFil_de = vFil_de;
            this.Fil_responder_a = Fil_responder_a;
            this.vFil_responder_a = vFil_responder_a;
            this.Fil_fecha_hora = Fil_fecha_hora;
            this.vFil_fecha_hora = vFil_fecha_hora;
            this.vFil_fecha_hora2 = vFil_fecha_hora2;
            this.Fil_texto = Fil_texto;
            this.vFil_texto = vFil_texto;
            this.Fil_operador = Fil_operador;
            this.vFil_operador = vFil_operador;
            this.Fil_operador_mod = Fil_operador_mod;
            this.vFil_operador_mod = vFil_operador_mod;
            this.Fil_operador_eli = Fil_operador_eli;
            this.vFil_operador_eli = vFil_operador_eli;
        }

        public bool Fil_id_habi
        {
            set { _Fil_id_habi = value; }
            get { return _Fil_id_habi; }
        }

        public int vFil_id_habi
        {
            set { _vFil_id_habi = value; }
            get { return _vFil_id_habi; }
        }

        public bool Fil_huesped
        {
            set { _Fil_huesped = value; }
            get { return _Fil_huesped; }
        }

        public string vFil_huesped
        {
            set { _vFil_huesped = value; }
            get { return _vFil_huesped; }
        }

        public bool Fil_fecha_ent
        {
            set { _Fil_fecha_ent = value; }
            get { return _Fil_fecha_ent; }
        }

        public DateTime vFil_fecha_ent
        {
            set { _vFil_fecha_ent = value; }
            get { return _vFil_fecha_ent; }
        }

        public DateTime vFil_fecha_ent2
        {
            set { _vFil_fecha_ent2 = value; }
            get { return _vFil_fecha_ent2; }
        }

        public bool Fil_fecha_sal
        {
            set { _Fil_fecha_sal = value; }
            get { return _Fil_fecha_sal; }
        }

        public DateTime vFil_fecha_sal
        {
            set { _vFil_fecha_sal = value; }
            get { return _vFil_fecha_sal; }
        }

        public DateTime vFil_fecha_sal2
        {
            set { _vFil_fecha_sal2 = value; }
            get { return _vFil_fecha_sal2; }
        }

        public bool Fil_de
        {
            set { _Fil_de = value; }
            get { return _Fil_de; }
        }

        public string vFil_de
        {
            set { _vFil_de = value; }
            get { return _vFil_de; }
        }

        public bool Fil_responder_a
        {
            set { _Fil_responder_a = value; }
            get { return _Fil_responder_a; }
        }

        public string vFil_responder_a
        {
            set { _vFil_responder_a = value; }
            get { return _vFil_responder_a; }
        }

        /// <summary>
        /// vFil_fecha_hora and vFil_fecha_hora2 are stored as given. If only the first is set on a
        /// new object, the second reads DateTime.MinValue.
        /// </summary>
        public bool Fil_fecha_hora
        {
            set { _Fil_fecha_hora = value; }
            get { return _Fil_fecha_hora; }
        }

        public DateTime vFil_fecha_hora
        {
            set { _vFil_fecha_hora = value; }
            get { return _vFil_fecha_hora; }
        }

        public DateTime vFil_fecha_hora2
        {
            set { _vFil_fecha_hora2 = value; }
            get { return _vFil_fecha_hora2; }
        }

        public bool Fil_texto
        {
            set { _Fil_texto = value; }
            get { return _Fil_texto; }
        }

        /// <summary>
        /// vFil_texto may be null, empty or of any length. The setter stores it without trimming or
        /// checks.
        /// </summary>
        public string vFil_texto
        {
            set { _vFil_texto = value; }
            get { return _vFil_texto; }
        }

        public bool Fil_operador
        {
            set { _Fil_operador = value; }
            get { return _Fil_operador; }
        }

        public int vFil_operador
        {
            set { _vFil_operador = value; }
            get { return _vFil_operador; }
        }

        public bool Fil_operador_mod
        {
            set { _Fil_operador_mod = value; }
            get { return _Fil_operador_mod; }
        }

        public int vFil_operador_mod
        {
            set { _vFil_operador_mod = value; }
            get { return _vFil_operador_mod; }
        }

        public bool Fil_operador_eli
        {
            set { _Fil_operador_eli = value; }
            get { return _Fil_operador_eli; }
        }

        public int vFil_operador_eli
        {
            set { _vFil_operador_eli = value; }
            get { return _vFil_operador_eli; }
        }

    }
}
