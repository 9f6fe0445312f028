/*
 * Holds six bools, two pairs of dates and one int for other code to pass around as a unit. Three
 * of the bools have no value next to them. The class itself makes no checks, and the values are
 * stored exactly as given.
 */
namespace Seven.Front.Objects
{
    public class HISTRepitente
    {
        /// <summary>
        /// These three bools stand alone, with no value field, unlike the date and int groups that
        /// follow.
        /// </summary>
        private bool _Fil_nombre;
        private bool _Fil_perfil;
        private bool _Fil_pasaporte;
        /// <summary>
        /// Each date group keeps two dates in separate fields. The class does not require the
        /// second to follow the first, and both read DateTime.MinValue until set.
        /// </summary>
        private bool _Fil_fecha_ent;
        private System.DateTime _vFil_fecha_ent;
        private System.DateTime _vFil_fecha_ent2;
        private bool _Fil_fecha_sal;
        private System.DateTime _vFil_fecha_sal;
        private System.DateTime _vFil_fecha_sal2;
        private bool _Fil_estancias;
        /// <summary>
        /// A single int with no second bound, 0 by default.
        /// </summary>
        private int _vFil_estancias;

        public HISTRepitente()
        {
        }

        /// <summary>
        /// Stores the eleven arguments by position through the properties. The flags and the dates
        /// sit next to others of the same type, so a swapped argument compiles without error.
        /// </summary>
        public HISTRepitente(bool Fil_nombre, bool Fil_perfil, bool Fil_pasaporte, bool Fil_fecha_ent, System.DateTime vFil_fecha_ent, System.DateTime vFil_fecha_ent2, bool Fil_fecha_sal, System.DateTime vFil_fecha_sal, System.DateTime vFil_fecha_sal2, bool Fil_estancias, int vFil_estancias)
        {
            this.Fil_nombre = Fil_nombre;
            this.Fil_perfil = Fil_perfil;
            this.Fil_pasaporte = Fil_pasaporte;
            this.Fil_fecha_ent = Fil_fecha_ent;
            this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
            this.Fil_fecha_sal = Fil_fecha_sal;
            this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
            this.Fil_estancias = Fil_estancias;
            this.vFil_estancias = vFil_estancias;
        }

        public bool Fil_nombre { get => _Fil_nombre; set => _Fil_nombre = value; }
        public bool Fil_perfil { get => _Fil_perfil; set => _Fil_perfil = value; }
        public bool Fil_pasaporte { get => _Fil_pasaporte; set => _Fil_pasaporte = value; }
        public bool Fil_fecha_ent { get => _Fil_fecha_ent; set => _Fil_fecha_ent = value; }
        public System.DateTime vFil_fecha_ent { get => _vFil_fecha_ent; set => _vFil_fecha_ent = value; }
        public System.DateTime vFil_fecha_ent2 { get => _vFil_fecha_ent2; set => _vFil_fecha_ent2 = value; }
        public bool Fil_fecha_sal { get => _Fil_fecha_sal; set => _Fil_fecha_sal = value; }
        public System.DateTime vFil_fecha_sal { get => _vFil_fecha_sal; set => _vFil_fecha_sal = value; }
        public System.DateTime vFil_fecha_sal2 { get => _vFil_fecha_sal2; set => _vFil_fecha_sal2 = value; }
        public bool Fil_estancias { get => _Fil_estancias; set => _Fil_estancias = value; }
        public int vFil_estancias { get => _vFil_estancias; set => _vFil_estancias = value; }
    }
}
