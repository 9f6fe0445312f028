/*
 * Holds one record made of int and short identifiers, several DateTime values, string fields such
 * as nombre, email and tar_cred, and a few bool flags. Its only behaviour is field access. Three
 * constructors fill it, and the two that take arguments differ only in whether the last three
 * strings, operador, origen and Perfil, are set. The identifiers mix int and short, so copying one
 * from an int variable into a short field needs an explicit cast.
 */
namespace Seven.Front.Objects {
    using System;
    
    public class Reserva {
        
        /// <summary>
        /// The leading id_ fields are plain numbers; the class does not check that any of them is
        /// non-zero or refers to anything.
        /// </summary>
        private int _id_rese;
        
        private int _id_cardex;
        
        private int _id_dega;
        
        private int _id_cont;
        
        private int _id_dcto;
        
        /// <summary>
        /// id_estado, id_vuelsal, id_vuelent, id_origen and PerfilUso are short, with a range of
        /// -32768 to 32767. Assigning an int variable needs a cast, and an unchecked cast of 40000
        /// wraps to -25536.
        /// </summary>
        private short _id_estado;
        
        private short _id_vuelsal;
        
        /// <summary>
        /// No check keeps fecha_ent before fecha_sal, and both default to DateTime.MinValue.
        /// </summary>
        private System.DateTime _fecha_ent;
        
        private System.DateTime _fecha_sal;
        
        /// <summary>
        /// String fields default to null. The 31-argument constructor may also receive null for any
        /// of them, and nothing turns null into an empty string.
        /// </summary>
        private string _nombre;
        
        private string _nomb_reserv;
        
        private string _observaciones;
        
        private string _telef_reserv;
        
        private System.DateTime _fecha_reserv;
        
        private string _referencia;
        
        private string _tar_cred;
        
        private short _id_vuelent;
        
        private int _nro_reserva;
        
        private int _id_naci;
        
        private bool _vip;
        
        /// <summary>
        /// Like every DateTime field here, this one cannot be null, so an instance with no value
        /// set carries DateTime.MinValue or whatever the caller supplied, not an absent marker.
        /// </summary>
        private System.DateTime _fecha_anulada;
        
        /// <summary>
        /// oper_anulada is an int held next to fecha_anulada. The class sets and reads the two
        /// separately, so either can be set without the other.
        /// </summary>
        private int _oper_anulada;
        
        private short _id_origen;
        
        private string _email;
        
        private System.DateTime _fecha_expTC;
        
        private int _id_venta;
        
        private int _id_oper;
        
        /// <summary>
        /// This is a second int alongside id_cardex; the class stores the two separately and never
        /// compares them.
        /// </summary>
        private int _Id_Cardex2;
        
        /// <summary>
        /// KActivo, vip and eliminado are separate bools that start false, and setting one leaves
        /// the others unchanged.
        /// </summary>
        private bool _KActivo;
        
        private short _PerfilUso;
        
        private bool _eliminado;
        
        /// <summary>
        /// The last three fields are filled only by the 34-argument constructor or by their
        /// setters; after the parameterless or 31-argument constructor they are null.
        /// </summary>
        private string _operador;
        
        private string _origen;
        
        private string _Perfil;
        
        /// <summary>
        /// Leaves ints and shorts at 0, bools false, strings null and DateTime fields at
        /// DateTime.MinValue.
        /// </summary>
        public Reserva() {
        }
        
        /// <summary>
        /// Copies 31 values in field order and leaves operador, origen and Perfil null, so reading
        /// operador right after this constructor returns null. Several neighbouring parameters
        /// share a type; for example nombre, nomb_reserv, observaciones and telef_reserv are four
        /// strings in a row, so swapped arguments compile.
        /// </summary>
        public Reserva(int id_rese, int id_cardex, int id_dega, int id_cont, int id_dcto, short id_estado, short id_vuelsal, System.DateTime fecha_ent, System.DateTime fecha_sal, string nombre, string nomb_reserv, string observaciones, string telef_reserv, System.DateTime fecha_reserv, string referencia, string tar_cred, short id_vuelent, int nro_reserva, int id_naci, bool vip, System.DateTime fecha_anulada, int oper_anulada, short id_origen, string email, System.DateTime fecha_expTC, int id_venta, int id_oper, int Id_Cardex2, bool KActivo, short PerfilUso, bool eliminado) {
            this._id_rese = id_rese;
            this._id_cardex = id_cardex;
            this._id_dega = id_dega;
            this._id_cont = id_cont;
            this._id_dcto = id_dcto;
            this._id_estado = id_estado;
            this._id_vuelsal = id_vuelsal;
            this._fecha_ent = fecha_ent;
            this._fecha_sal = fecha_sal;
            this._nombre = nombre;
            this._nomb_reserv = nomb_reserv;
            this._observaciones = observaciones;
            this._telef_reserv = telef_reserv;
            this._fecha_reserv = fecha_reserv;
            this._referencia = referencia;
            this._tar_cred = tar_cred;
            this._id_vuelent = id_vuelent;
            this._nro_reserva = nro_reserva;
            this._id_naci = id_naci;
            this._vip = vip;
            this._fecha_anulada = fecha_anulada;
            this._oper_anulada = oper_anulada;
            this._id_origen = id_origen;
            this._email = email;
            this._fecha_expTC = fecha_expTC;
            this._id_venta = id_venta;
            this._id_oper = id_oper;
            this._Id_Cardex2 = Id_Cardex2;
            this._KActivo = KActivo;
            this._PerfilUso = PerfilUso;
            this._eliminado = eliminado;
        }
        
        /// <summary>
        /// Makes the same 31 assignments as the shorter constructor in its own body, then sets the
        /// last three strings. A new field has to be assigned in both bodies for both constructors
        /// to fill it.
        /// </summary>
        public Reserva(int id_rese, int id_cardex, int id_dega, int id_cont, int id_dcto, short id_estado, short id_vuelsal, System.DateTime fecha_ent, System.DateTime fecha_sal, string nombre, string nomb_reserv, string observaciones, string telef_reserv, System.DateTime fecha_reserv, string referencia, string tar_cred, short id_vuelent, int nro_reserva, int id_naci, bool vip, System.DateTime fecha_anulada, int oper_anulada, short id_origen, string email, System.DateTime fecha_expTC, int id_venta, int id_oper, int Id_Cardex2, bool KActivo, short PerfilUso, bool eliminado, string operador, string origen, string Perfil) {
            this._id_rese = id_rese;
            this._id_cardex = id_cardex;
            this._id_dega = id_dega;
            this._id_cont = id_cont;
            this._id_dcto = id_dcto;
            this._id_estado = id_estado;
            this._id_vuelsal = id_vuelsal;
            this._fecha_ent = fecha_ent;
            this._fecha_sal = fecha_sal;
            this._nombre = nombre;
            this._nomb_reserv = nomb_reserv;
            this._observaciones = observaciones;
            this._telef_reserv = telef_reserv;
            this._fecha_reserv = fecha_reserv;
            this._referencia = referencia;
            this._tar_cred = tar_cred;
            this._id_vuelent = id_vuelent;
            this._nro_reserva = nro_reserva;
            this._id_naci = id_naci;
            this._vip = vip;
            this._fecha_anulada = fecha_anulada;
            this._oper_anulada = oper_anulada;
            this._id_origen = id_origen;
            this._email = email;
            this._fecha_expTC = fecha_expTC;
            this._id_venta = id_venta;
            this._id_oper = id_oper;
            this._Id_Cardex2 = Id_Cardex2;
            this._KActivo = KActivo;
            this._PerfilUso = PerfilUso;
            this._eliminado = eliminado;
            this._operador = operador;
            this._origen = origen;
            this._Perfil = Perfil;
        }
        
        public int id_rese {
            get {
                return this._id_rese;
            }
            set {
                this._id_rese = value;
            }
        }
        
        public int id_cardex {
            get {
                return this._id_cardex;
            }
            set {
                this._id_cardex = value;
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
        
        public int id_cont {
            get {
                return this._id_cont;
            }
            set {
                this._id_cont = value;
            }
        }
        
        public int id_dcto {
            get {
                return this._id_dcto;
            }
            set {
                this._id_dcto = value;
            }
        }
        
        /// <summary>
        /// The setter stores any short, so this class enforces no set of allowed values.
        /// </summary>
        public short id_estado {
            get {
                return this._id_estado;
            }
            set {
                this._id_estado = value;
            }
        }
        
        public short id_vuelsal {
            get {
                return this._id_vuelsal;
            }
            set {
                this._id_vuelsal = value;
            }
        }
        
        public System.DateTime fecha_ent {
            get {
                return this._fecha_ent;
            }
            set {
                this._fecha_ent = value;
            }
        }
        
        public System.DateTime fecha_sal {
            get {
                return this._fecha_sal;
            }
            set {
                this._fecha_sal = value;
            }
        }
        
        public string nombre {
            get {
                return this._nombre;
            }
            set {
                this._nombre = value;
            }
        }
        
        public string nomb_reserv {
            get {
                return this._nomb_reserv;
            }
            set {
                this._nomb_reserv = value;
            }
        }
        
        public string observaciones {
            get {
                return this._observaciones;
            }
            set {
                this._observaciones = value;
            }
        }
        
        public string telef_reserv {
            get {
                return this._telef_reserv;
            }
            set {
                this._telef_reserv = value;
            }
        }
        
        public System.DateTime fecha_reserv {
            get {
                return this._fecha_reserv;
            }
            set {
                this._fecha_reserv = value;
            }
        }
        
        public string referencia {
            get {
                return this._referencia;
            }
            set {
                this._referencia = value;
            }
        }
        
        /// <summary>
        /// Returns exactly what was stored, with no formatting applied on the way in or out.
        /// </summary>
        public string tar_cred {
            get {
                return this._tar_cred;
            }
            set {
                this._tar_cred = value;
            }
        }
        
        public short id_vuelent {
            get {
                return this._id_vuelent;
            }
            set {
                this._id_vuelent = value;
            }
        }
        
        /// <summary>
        /// nro_reserva is separate from id_rese; nothing in the class keeps them equal or derives
        /// one from the other.
        /// </summary>
        public int nro_reserva {
            get {
                return this._nro_reserva;
            }
            set {
                this._nro_reserva = value;
            }
        }
        
        public int id_naci {
            get {
                return this._id_naci;
            }
            set {
                this._id_naci = value;
            }
        }
        
        public bool vip {
            get {
                return this._vip;
            }
            set {
                this._vip = value;
            }
        }
        
        public System.DateTime fecha_anulada {
            get {
                return this._fecha_anulada;
            }
            set {
                this._fecha_anulada = value;
            }
        }
        
        public int oper_anulada {
            get {
                return this._oper_anulada;
            }
            set {
                this._oper_anulada = value;
            }
        }
        
        public short id_origen {
            get {
                return this._id_origen;
            }
            set {
                this._id_origen = value;
            }
        }
        
        /// <summary>
        /// email is stored exactly as given, with no format check.
        /// </summary>
        public string email {
            get {
                return this._email;
            }
            set {
                this._email = value;
            }
        }
        
        /// <summary>
        /// This is kept as a full DateTime, so comparing it with another DateTime also compares the
        /// time part unless both sides use .Date.
        /// </summary>
        public System.DateTime fecha_expTC {
            get {
                return this._fecha_expTC;
            }
            set {
                this._fecha_expTC = value;
            }
        }
        
        public int id_venta {
            get {
                return this._id_venta;
            }
            set {
                this._id_venta = value;
            }
        }
        
        public int id_oper {
            get {
                return this._id_oper;
            }
            set {
                this._id_oper = value;
            }
        }
        
        public int Id_Cardex2 {
            get {
                return this._Id_Cardex2;
            }
            set {
                this._Id_Cardex2 = value;
            }
        }
        
        public bool KActivo {
            get {
                return this._KActivo;
            }
            set {
                this._KActivo = value;
            }
        }
        
        /// <summary>
        /// PerfilUso (short) and Perfil (string) are separate fields, and setting one leaves the
        /// other unchanged.
        /// </summary>
        public short PerfilUso {
            get {
                return this._PerfilUso;
            }
            set {
                this._PerfilUso = value;
            }
        }
        
        /// <summary>
        /// eliminado is only a stored flag; the object stays fully readable and writable whatever
        /// its value.
        /// </summary>
        public bool eliminado {
            get {
                return this._eliminado;
            }
            set {
                this._eliminado = value;
            }
        }
        
        public string operador {
            get {
                return this._operador;
            }
            set {
                this._operador = value;
            }
        }
        
        public string origen {
            get {
                return this._origen;
            }
            set {
                this._origen = value;
            }
        }
        
        /// <summary>
        /// Like operador and origen, Perfil has no matching parameter in the 31-argument
        /// constructor.
        /// </summary>
        public string Perfil {
            get {
                return this._Perfil;
            }
            set {
                this._Perfil = value;
            }
        }
    }
}
