/*
 * Holds one line of values: a range from fecha_desde to fecha_hasta, a short cantidad, a float
 * precio, several int identifiers and an eliminado flag, with plain properties and no computation.
 * Nothing here multiplies cantidad by precio or counts the days in the range, so any total has to
 * be worked out by the code that uses the object.
 */
namespace Seven.Front.Objects {
    using System;
    
    public class ReservaCargoAgencia {
        
        private int _id_reag;
        
        private int _id_lres;
        
        private int _id_cfag;
        
        private System.DateTime _fecha_desde;
        
        /// <summary>
        /// No check keeps fecha_hasta at or after fecha_desde.
        /// </summary>
        private System.DateTime _fecha_hasta;
        
        /// <summary>
        /// short limits cantidad to 32767, and an unchecked cast of 40000 from int stores -25536.
        /// </summary>
        private short _cantidad;
        
        /// <summary>
        /// float keeps about seven significant digits: 16777217 assigned here reads back as
        /// 16777216, and 0.1f widened to double reads as about 0.100000001.
        /// </summary>
        private float _precio;
        
        private int _Id_Ralo;
        
        private bool _eliminado;
        
        public ReservaCargoAgencia() {
        }
        
        /// <summary>
        /// Takes the nine values in field order. id_reag, id_lres and id_cfag are three ints in a
        /// row, so a swap among them compiles.
        /// </summary>
        public ReservaCargoAgencia(int id_reag, int id_lres, int id_cfag, System.DateTime fecha_desde, System.DateTime fecha_hasta, short cantidad, float precio, int Id_Ralo, bool eliminado) {
            this._id_reag = id_reag;
            this._id_lres = id_lres;
            this._id_cfag = id_cfag;
            this._fecha_desde = fecha_desde;
            this._fecha_hasta = fecha_hasta;
            this._cantidad = cantidad;
            this._precio = precio;
            this._Id_Ralo = Id_Ralo;
            this._eliminado = eliminado;
        }
        
        public int id_reag {
            get {
                return this._id_reag;
            }
            set {
                this._id_reag = value;
            }
        }
        
        public int id_lres {
            get {
                return this._id_lres;
            }
            set {
                this._id_lres = value;
            }
        }
        
        public int id_cfag {
            get {
                return this._id_cfag;
            }
            set {
                this._id_cfag = value;
            }
        }
        
        public System.DateTime fecha_desde {
            get {
                return this._fecha_desde;
            }
            set {
                this._fecha_desde = value;
            }
        }
        
        public System.DateTime fecha_hasta {
            get {
                return this._fecha_hasta;
            }
            set {
                this._fecha_hasta = value;
            }
        }
        
        public short cantidad {
            get {
                return this._cantidad;
            }
            set {
                this._cantidad = value;
            }
        }
        
        public float precio {
            get {
                return this._precio;
            }
            set {
                this._precio = value;
            }
        }
        
        public int Id_Ralo {
            get {
                return this._Id_Ralo;
            }
            set {
                this._Id_Ralo = value;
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
