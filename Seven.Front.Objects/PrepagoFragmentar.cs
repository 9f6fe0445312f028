/*
 * Holds one amount, monto, as a double, alongside two int identifiers and an eliminado flag, with
 * plain get and set properties and no checks. Because monto is a double, decimal amounts are
 * approximate: 0.1 + 0.2 stored here reads back as 0.30000000000000004, so summing or comparing
 * monto values meets binary rounding.
 */
namespace Seven.Front.Objects {
    public class PrepagoFragmentar {
        
        private int _id_fdeg;
        
        private int _id_dega;
        
        private double _monto;
        
        private bool _eliminado;
        
        public PrepagoFragmentar() {
        }
        
        public PrepagoFragmentar(int id_fdeg, int id_dega, double monto, bool eliminado) {
            this._id_fdeg = id_fdeg;
            this._id_dega = id_dega;
            this._monto = monto;
            this._eliminado = eliminado;
        }
        
        public int id_fdeg {
            get {
                return this._id_fdeg;
            }
            set {
                this._id_fdeg = value;
            }
        }
        
        public int id_dega {
            get {
                return this._id_dega;
            }
            set {
                this._id_dega = value;
            }
        }
        
        public double monto {
            get {
                return this._monto;
            }
            set {
                this._monto = value;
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
