/*
 * Stores room filter criteria as six Fil_/vFil_ pairs, plus two DateTime values, fecha_ent and
 * fecha_sal, and a check_in bool, all as plain properties with no logic.
 */
using System;

namespace Seven.Front.Objects
{
    public class OHCheckInHabiFiltro
    {
        private bool _Fil_id_thab;
        private int _vFil_id_thab;
        private bool _Fil_limpias;
        /// <summary>
        /// vFil_limpias is itself a bool, so this pair is two independent bools. With defaults both
        /// are false, and the pair cannot tell an unset value from false.
        /// </summary>
        private bool _vFil_limpias;
        private bool _Fil_id_rang;
        private int _vFil_id_rang;
        private bool _Fil_id_grup;
        private int _vFil_id_grup;
        private bool _Fil_id_caha;
        private int _vFil_id_caha;
        private bool _Fil_asignadas_a;
        private int _vFil_asignadas_a;
        /// <summary>
        /// Both dates default to DateTime.MinValue, and the setters accept any value, including a
        /// fecha_sal earlier than fecha_ent. No ordering or Kind check is made.
        /// </summary>
        private DateTime _fecha_ent;
        private DateTime _fecha_sal;
        private bool _check_in;

        public OHCheckInHabiFiltro() { }

        /// <summary>
        /// Parameter order mirrors field order. The pairs alternate bool and int, except
        /// Fil_limpias, whose two bools sit together. The two DateTime parameters are adjacent, so
        /// swapping fecha_ent and fecha_sal compiles without error.
        /// </summary>
        public OHCheckInHabiFiltro(bool Fil_id_thab, int vFil_id_thab, bool Fil_limpias, bool vFil_limpias, bool Fil_id_rang, int vFil_id_rang, bool Fil_id_grup, int vFil_id_grup, bool Fil_id_caha, int vFil_id_caha, bool Fil_asignadas_a, int vFil_asignadas_a, DateTime fecha_ent, DateTime fecha_sal, bool check_in)
        {
            this.Fil_id_thab = Fil_id_thab;
            this.vFil_id_thab = vFil_id_thab;
            this.Fil_limpias = Fil_limpias;
            this.vFil_limpias = vFil_limpias;
            this.Fil_id_rang = Fil_id_rang;
            this.vFil_id_rang = vFil_id_rang;
            this.Fil_id_grup = Fil_id_grup;
            this.vFil_id_grup = vFil_id_grup;
            this.Fil_id_caha = Fil_id_caha;
            this.vFil_id_caha = vFil_id_caha;
            this.Fil_asignadas_a = Fil_asignadas_a;
            this.vFil_asignadas_a = vFil_asignadas_a;
            this.fecha_ent = fecha_ent;
            this.fecha_sal = fecha_sal;
            this.check_in = check_in;
        }

        public bool Fil_id_thab { get { return _Fil_id_thab; } set { _Fil_id_thab = value; } }

        public int vFil_id_thab { get { return _vFil_id_thab; } set { _vFil_id_thab = value; } }

        public bool Fil_limpias { get { return _Fil_limpias; } set { _Fil_limpias = value; } }

        public bool vFil_limpias { get { return _vFil_limpias; } set { _vFil_limpias = value; } }

        public bool Fil_id_rang { get { return _Fil_id_rang; } set { _Fil_id_rang = value; } }

        public int vFil_id_rang { get { return _vFil_id_rang; } set { _vFil_id_rang = value; } }

        public bool Fil_id_grup { get { return _Fil_id_grup; } set { _Fil_id_grup = value; } }

        public int vFil_id_grup { get { return _vFil_id_grup; } set { _vFil_id_grup = value; } }

        public bool Fil_id_caha { get { return _Fil_id_caha; } set { _Fil_id_caha = value; } }

        public int vFil_id_caha { get { return _vFil_id_caha; } set { _vFil_id_caha = value; } }

        public bool Fil_asignadas_a { get { return _Fil_asignadas_a; } set { _Fil_asignadas_a = value; } }

        public int vFil_asignadas_a { get { return _vFil_asignadas_a; } set { _vFil_asignadas_a = value; } }

        public DateTime fecha_ent { get { return _fecha_ent; } set { _fecha_ent = value; } }

        public DateTime fecha_sal { get { return _fecha_sal; } set { _fecha_sal = value; } }

        public bool check_in { get { return _check_in; } set { _check_in = value; } }
    }
}
