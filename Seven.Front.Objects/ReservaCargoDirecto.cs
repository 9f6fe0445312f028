/*
 * Has the same nine-field layout as ReservaCargoAgencia, except that the first and third
 * identifiers are id_reau and id_con0 instead of id_reag and id_cfag. The two classes share no
 * base type or interface, so code that handles both has to treat them separately. Each property
 * stores and returns its field without checks.
 */
namespace Seven.Front.Objects {
    using System;
    
    public class ReservaCargoDirecto {
        
        private int _id_reau;
        
        private int _id_lres;
        
        private int _id_con0;
        
        private System.DateTime _fecha_desde;
        
        private System.DateTime _fecha_hasta;
        
        /// <summary>
        /// cantidad is a short, so values above 32767 do not fit; an unchecked cast of 32768 from
        /// int reads back as -32768.
        /// </summary>
        private short _cantidad;
        
        /// <summary>
        /// precio is a float, so decimal amounts shift slightly: 19.99f widened to double is about
        /// 19.9899998.
        /// </summary>
        private float _precio;
        
        /// <summary>
        /// Id_Ralo is an int here, while ReservaDetalle keeps id_ralo as a short, so copying this
        /// value there needs an explicit cast.
        /// </summary>
        private int _Id_Ralo;
        
        private bool _eliminado;
        
        /// <summary>
        /// Leaves both dates at DateTime.MinValue, cantidad and precio at 0 and eliminado false.
        /// </summary>
        public ReservaCargoDirecto() {
        }
        
        public ReservaCargoDirecto(int id_reau, int id_lres, int id_con0, System.DateTime fecha_desde, System.DateTime fecha_hasta, short cantidad, float precio, int Id_Ralo, bool eliminado) {
            this._id_reau = id_reau;
            this._id_lres = id_lres;
            this._id_con0 = id_con0;
            this._fecha_desde = fecha_desde;
            this._fecha_hasta = fecha_hasta;
            this._cantidad = cantidad;
            this._precio = precio;
            this._Id_Ralo = Id_Ralo;
            this._eliminado = eliminado;
        }
        
        public int id_reau {
            get {
                return this._id_reau;
            }
            set {
                this._id_reau = value;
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
        
        public int id_con0 {
            get {
                return this._id_con0;
            }
            set {
                this._id_con0 = value;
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
