/*
 * Holds one line of values: ints id_lres and id_rese, shorts id_uhab and id_ralo, an int count
 * cant_habi, a double precio_hab, an int id_habi and an eliminado flag. Each is exposed through a
 * plain property, and no value is calculated from another.
 */
namespace Seven.Front.Objects {
    public class ReservaDetalle {
        
        private int _id_lres;
        
        private short _id_uhab;
        
        private int _id_rese;
        
        private short _id_ralo;
        
        /// <summary>
        /// cant_habi is an int and precio_hab a double, wider types than the short cantidad and
        /// float precio of the two cargo classes. Copying values the other way needs explicit casts
        /// and may lose range or precision.
        /// </summary>
        private int _cant_habi;
        
        private double _precio_hab;
        
        private int _id_habi;
        
        private bool _eliminado;
        
        public ReservaDetalle() {
        }
        
        /// <summary>
        /// Takes the eight values in field order. The two shorts sit at positions 2 and 4 with an
        /// int between them, so passing an int variable at either position fails to compile without
        /// a cast.
        /// </summary>
        public ReservaDetalle(int id_lres, short id_uhab, int id_rese, short id_ralo, int cant_habi, double precio_hab, int id_habi, bool eliminado) {
            this._id_lres = id_lres;
            this._id_uhab = id_uhab;
            this._id_rese = id_rese;
            this._id_ralo = id_ralo;
            this._cant_habi = cant_habi;
            this._precio_hab = precio_hab;
            this._id_habi = id_habi;
            this._eliminado = eliminado;
        }
        
        public int id_lres {
            get {
                return this._id_lres;
            }
            set {
                this._id_lres = value;
            }
        }
        
        public short id_uhab {
            get {
                return this._id_uhab;
            }
            set {
                this._id_uhab = value;
            }
        }
        
        public int id_rese {
            get {
                return this._id_rese;
            }
            set {
                this._id_rese = value;
            }
        }
        
        public short id_ralo {
            get {
                return this._id_ralo;
            }
            set {
                this._id_ralo = value;
            }
        }
        
        public int cant_habi {
            get {
                return this._cant_habi;
            }
            set {
                this._cant_habi = value;
            }
        }
        
        public double precio_hab {
            get {
                return this._precio_hab;
            }
            set {
                this._precio_hab = value;
            }
        }
        
        public int id_habi {
            get {
                return this._id_habi;
            }
            set {
                this._id_habi = value;
            }
        }
        
        public bool eliminado {
            get {
                return this._eliminado;
            }
            set {
                this._eliminado = value;
            }
        }
    }
}
