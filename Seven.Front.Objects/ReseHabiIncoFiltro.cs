/*
 * Repeats the field layout of RegSinPerfFiltro without sharing any type with it, and adds one more
 * bool, no_incl_sin_hab, which has no paired value. Every property passes its field straight
 * through. Nothing reads any flag or orders the range ends.
 */
namespace Seven.Front.Objects {
    using System;
    
    public class ReseHabiIncoFiltro {
        
        /// <summary>
        /// This field stands apart from the Fil_/vFil_ pattern: it is a single bool with no value
        /// field and defaults to false.
        /// </summary>
        private bool _no_incl_sin_hab;
        
        private bool _Fil_fecha_ent;
        
        private System.DateTime _vFil_fecha_ent;
        
        private System.DateTime _vFil_fecha_ent2;
        
        private bool _Fil_fecha_sal;
        
        private System.DateTime _vFil_fecha_sal;
        
        private System.DateTime _vFil_fecha_sal2;
        
        /// <summary>
        /// Leaves all three bools false and the four dates at DateTime.MinValue.
        /// </summary>
        public ReseHabiIncoFiltro() {
        }
        
        /// <summary>
        /// Puts no_incl_sin_hab first, ahead of the two ranges. A call that passes only the six
        /// range arguments matches neither constructor and does not compile.
        /// </summary>
        public ReseHabiIncoFiltro(bool no_incl_sin_hab, bool Fil_fecha_ent, System.DateTime vFil_fecha_ent, System.DateTime vFil_fecha_ent2, bool Fil_fecha_sal, System.DateTime vFil_fecha_sal, System.DateTime vFil_fecha_sal2) {
            this._no_incl_sin_hab = no_incl_sin_hab;
            this._Fil_fecha_ent = Fil_fecha_ent;
            this._vFil_fecha_ent = vFil_fecha_ent;
            this._vFil_fecha_ent2 = vFil_fecha_ent2;
            this._Fil_fecha_sal = Fil_fecha_sal;
            this._vFil_fecha_sal = vFil_fecha_sal;
            this._vFil_fecha_sal2 = vFil_fecha_sal2;
        }
        
        public bool no_incl_sin_hab {
            get {
                return this._no_incl_sin_hab;
            }
            set {
                this._no_incl_sin_hab = value;
            }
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
