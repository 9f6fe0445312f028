/*
 * Stores two DateTime ranges, each as a bool flag (Fil_fecha_ent, Fil_fecha_sal) followed by two
 * ends, one named with a trailing 2 and one without. The class does no work itself: no member
 * reads a flag or compares the ends. Values are kept whether or not their flag is set, and in
 * whatever order they arrive.
 */
namespace Seven.Front.Objects {
    using System;
    
    public class RegSinPerfFiltro {
        
        private bool _Fil_fecha_ent;
        
        private System.DateTime _vFil_fecha_ent;
        
        private System.DateTime _vFil_fecha_ent2;
        
        private bool _Fil_fecha_sal;
        
        private System.DateTime _vFil_fecha_sal;
        
        private System.DateTime _vFil_fecha_sal2;
        
        /// <summary>
        /// Leaves both flags false and all four ends at DateTime.MinValue.
        /// </summary>
        public RegSinPerfFiltro() {
        }
        
        /// <summary>
        /// Parameters follow field order: flag, then first end, then second end, for each range.
        /// Four of the six parameters are DateTime, so swapping two ends compiles without
        /// complaint.
        /// </summary>
        public RegSinPerfFiltro(bool Fil_fecha_ent, System.DateTime vFil_fecha_ent, System.DateTime vFil_fecha_ent2, bool Fil_fecha_sal, System.DateTime vFil_fecha_sal, System.DateTime vFil_fecha_sal2) {
            this._Fil_fecha_ent = Fil_fecha_ent;
            this._vFil_fecha_ent = vFil_fecha_ent;
            this._vFil_fecha_ent2 = vFil_fecha_ent2;
            this._Fil_fecha_sal = Fil_fecha_sal;
            this._vFil_fecha_sal = vFil_fecha_sal;
            this._vFil_fecha_sal2 = vFil_fecha_sal2;
        }
        
        public bool Fil_fecha_ent {
            get {
                return this._Fil_fecha_ent;
            }
            set {
                this._Fil_fecha_ent = value;
            }
        }
        
        public System.DateTime vFil_fecha_ent {
            get {
                return this._vFil_fecha_ent;
            }
            set {
                this._vFil_fecha_ent = value;
            }
        }
        
        /// <summary>
        /// No check ties this value to vFil_fecha_ent, so the pair may be stored reversed.
        /// </summary>
        public System.DateTime vFil_fecha_ent2 {
            get {
                return this._vFil_fecha_ent2;
            }
            set {
                this._vFil_fecha_ent2 = value;
            }
        }
        
        public bool Fil_fecha_sal {
            get {
                return this._Fil_fecha_sal;
            }
            set {
                this._Fil_fecha_sal = value;
            }
        }
        
        public System.DateTime vFil_fecha_sal {
            get {
                return this._vFil_fecha_sal;
            }
            set {
                this._vFil_fecha_sal = value;
            }
        }
        
        public System.DateTime vFil_fecha_sal2 {
            get {
                return this._vFil_fecha_sal2;
            }
            set {
                this._vFil_fecha_sal2 = value;
            }
        }
    }
}
