/*
 * Holds groups of values, each made of a bool field whose name starts with Fil_ and one or two
 * value fields starting with vFil_; the two DateTime groups also carry an int field ending in
 * _modo. The class only stores these values. No member reads a flag, so a value is kept whether or
 * not its flag is set, and any meaning given to the flags, the _modo numbers or the range ends
 * lies with the code that reads the object. Every property is a plain get and set over its field,
 * with nothing validated or derived.
 */
namespace Seven.Front.Objects {
    using System;
    
    public class PrepagoFiltro {
        
        /// <summary>
        /// Each bool Fil_ field pairs with the vFil_ field declared right after it, and no pair
        /// affects any other pair.
        /// </summary>
        private bool _Fil_id_endg;
        
        private int _vFil_id_endg;
        
        private bool _Fil_nombre_depo;
        
        /// <summary>
        /// The string value fields default to null, not empty, so code reading vFil_nombre_depo or
        /// vFil_documento_ext while its flag is false may get null.
        /// </summary>
        private string _vFil_nombre_depo;
        
        private bool _Fil_id_mone;
        
        private int _vFil_id_mone;
        
        private bool _Fil_documento_ext;
        
        private string _vFil_documento_ext;
        
        private bool _Fil_fecha_recepcion;
        
        /// <summary>
        /// This is an int beside the two dates; the class gives its numbers no meaning and accepts
        /// any value, negative ones included.
        /// </summary>
        private int _Fil_fecha_recepcion_modo;
        
        /// <summary>
        /// The range has two DateTime ends, and nothing keeps vFil_fecha_recepcion at or before
        /// vFil_fecha_recepcion2, so a caller may store them in either order.
        /// </summary>
        private System.DateTime _vFil_fecha_recepcion;
        
        private System.DateTime _vFil_fecha_recepcion2;
        
        private bool _Fil_fecha_caducidad;
        
        /// <summary>
        /// This group has the same shape as the recepcion group: a flag, an int _modo and two
        /// unordered DateTime ends, each left at its default until set.
        /// </summary>
        private int _Fil_fecha_caducidad_modo;
        
        private System.DateTime _vFil_fecha_caducidad;
        
        private System.DateTime _vFil_fecha_caducidad2;
        
        private bool _Fil_no_tari;
        
        /// <summary>
        /// Here the value is itself a bool, so the group holds two flags. With both false, as after
        /// the parameterless constructor, the value reads false exactly as an explicit false would.
        /// </summary>
        private bool _vFil_no_tari;
        
        private bool _Fil_id_cont;
        
        private int _vFil_id_cont;
        
        private bool _Fil_asignado;
        
        private bool _vFil_asignado;
        
        private bool _Fil_nro_dega;
        
        private int _vFil_nro_dega;
        
        /// <summary>
        /// Every Fil_ flag starts false, ints at 0, strings at null and dates at DateTime.MinValue.
        /// </summary>
        public PrepagoFiltro() {
        }
        
        /// <summary>
        /// Takes all 24 values in the order the fields are declared, with the flag before the value
        /// in each group. For the two date groups the order is flag, _modo, first end, second end.
        /// Many neighbouring parameters share a type, so an argument moved by one place still
        /// compiles.
        /// </summary>
        public PrepagoFiltro(bool Fil_id_endg, int vFil_id_endg, bool Fil_nombre_depo, string vFil_nombre_depo, bool Fil_id_mone, int vFil_id_mone, bool Fil_documento_ext, string vFil_documento_ext, bool Fil_fecha_recepcion, int Fil_fecha_recepcion_modo, System.DateTime vFil_fecha_recepcion, System.DateTime vFil_fecha_recepcion2, bool Fil_fecha_caducidad, int Fil_fecha_caducidad_modo, System.DateTime vFil_fecha_caducidad, System.DateTime vFil_fecha_caducidad2, bool Fil_no_tari, bool vFil_no_tari, bool Fil_id_cont, int vFil_id_cont, bool Fil_asignado, bool vFil_asignado, bool Fil_nro_dega, int vFil_nro_dega) {
            this._Fil_id_endg = Fil_id_endg;
            this._vFil_id_endg = vFil_id_endg;
            this._Fil_nombre_depo = Fil_nombre_depo;
            this._vFil_nombre_depo = vFil_nombre_depo;
            this._Fil_id_mone = Fil_id_mone;
            this._vFil_id_mone = vFil_id_mone;
            this._Fil_documento_ext = Fil_documento_ext;
            this._vFil_documento_ext = vFil_documento_ext;
            this._Fil_fecha_recepcion = Fil_fecha_recepcion;
            this._Fil_fecha_recepcion_modo = Fil_fecha_recepcion_modo;
            this._vFil_fecha_recepcion = vFil_fecha_recepcion;
            this._vFil_fecha_recepcion2 = vFil_fecha_recepcion2;
            this._Fil_fecha_caducidad = Fil_fecha_caducidad;
            this._Fil_fecha_caducidad_modo = Fil_fecha_caducidad_modo;
            this._vFil_fecha_caducidad = vFil_fecha_caducidad;
            this._vFil_fecha_caducidad2 = vFil_fecha_caducidad2;
            this._Fil_no_tari = Fil_no_tari;
            this._vFil_no_tari = vFil_no_tari;
            this._Fil_id_cont = Fil_id_cont;
            this._vFil_id_cont = vFil_id_cont;
            this._Fil_asignado = Fil_asignado;
            this._vFil_asignado = vFil_asignado;
            this._Fil_nro_dega = Fil_nro_dega;
            this._vFil_nro_dega = vFil_nro_dega;
        }
        
        public bool Fil_id_endg {
            get {
                return this._Fil_id_endg;
            }
            set {
                this._Fil_id_endg = value;
            }
        }
        
        public int vFil_id_endg {
            get {
                return this._vFil_id_endg;
            }
            set {
                this._vFil_id_endg = value;
            }
        }
        
        public bool Fil_nombre_depo {
            get {
                return this._Fil_nombre_depo;
            }
            set {
                this._Fil_nombre_depo = value;
            }
        }
        
        public string vFil_nombre_depo {
            get {
                return this._vFil_nombre_depo;
            }
            set {
                this._vFil_nombre_depo = value;
            }
        }
        
        public bool Fil_id_mone {
            get {
                return this._Fil_id_mone;
            }
            set {
                this._Fil_id_mone = value;
            }
        }
        
        public int vFil_id_mone {
            get {
                return this._vFil_id_mone;
            }
            set {
                this._vFil_id_mone = value;
            }
        }
        
        public bool Fil_documento_ext {
            get {
                return this._Fil_documento_ext;
            }
            set {
                this._Fil_documento_ext = value;
            }
        }
        
        public string vFil_documento_ext {
            get {
                return this._vFil_documento_ext;
            }
            set {
                this._vFil_documento_ext = value;
            }
        }
        
        public bool Fil_fecha_recepcion {
            get {
                return this._Fil_fecha_recepcion;
            }
            set {
                this._Fil_fecha_recepcion = value;
            }
        }
        
        public int Fil_fecha_recepcion_modo {
            get {
                return this._Fil_fecha_recepcion_modo;
            }
            set {
                this._Fil_fecha_recepcion_modo = value;
            }
        }
        
        public System.DateTime vFil_fecha_recepcion {
            get {
                return this._vFil_fecha_recepcion;
            }
            set {
                this._vFil_fecha_recepcion = value;
            }
        }
        
        public System.DateTime vFil_fecha_recepcion2 {
            get {
                return this._vFil_fecha_recepcion2;
            }
            set {
                this._vFil_fecha_recepcion2 = value;
            }
        }
        
        public bool Fil_fecha_caducidad {
            get {
                return this._Fil_fecha_caducidad;
            }
            set {
                this._Fil_fecha_caducidad = value;
            }
        }
        
        public int Fil_fecha_caducidad_modo {
            get {
                return this._Fil_fecha_caducidad_modo;
            }
            set {
                this._Fil_fecha_caducidad_modo = value;
            }
        }
        
        public System.DateTime vFil_fecha_caducidad {
            get {
                return this._vFil_fecha_caducidad;
            }
            set {
                this._vFil_fecha_caducidad = value;
            }
        }
        
        public System.DateTime vFil_fecha_caducidad2 {
            get {
                return this._vFil_fecha_caducidad2;
            }
            set {
                this._vFil_fecha_caducidad2 = value;
            }
        }
        
        public bool Fil_no_tari {
            get {
                return this._Fil_no_tari;
            }
            set {
                this._Fil_no_tari = value;
            }
        }
        
        /// <summary>
        /// Both the flag and the value are bool, so true, false at positions 17 and 18 means flag
        /// on with a false value. Swapping them gives flag off with a true value, and the compiler
        /// cannot tell the difference.
        /// </summary>
        public bool vFil_no_tari {
            get {
                return this._vFil_no_tari;
            }
            set {
                this._vFil_no_tari = value;
            }
        }
        
        public bool Fil_id_cont {
            get {
                return this._Fil_id_cont;
            }
            set {
                this._Fil_id_cont = value;
            }
        }
        
        public int vFil_id_cont {
            get {
                return this._vFil_id_cont;
            }
            set {
                this._vFil_id_cont = value;
            }
        }
        
        public bool Fil_asignado {
            get {
                return this._Fil_asignado;
            }
            set {
                this._Fil_asignado = value;
            }
        }
        
        public bool vFil_asignado {
            get {
                return this._vFil_asignado;
            }
            set {
                this._vFil_asignado = value;
            }
        }
        
        public bool Fil_nro_dega {
            get {
                return this._Fil_nro_dega;
            }
            set {
                this._Fil_nro_dega = value;
            }
        }
        
        /// <summary>
        /// This closes the list of values. Like the other int values it defaults to 0, which a
        /// reader cannot tell apart from an explicit 0 unless it also checks Fil_nro_dega.
        /// </summary>
        public int vFil_nro_dega {
            get {
                return this._vFil_nro_dega;
            }
            set {
                this._vFil_nro_dega = value;
            }
        }
    }
}
