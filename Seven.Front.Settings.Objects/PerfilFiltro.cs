/*
 * Holds an int id_cardex_fil and a set of pairs, each a bool whose name starts with Fil_ and a
 * value field of the same name prefixed with v, all in private fields behind public get/set
 * properties. For the pairs nombre, clave_cardex, dni_cif, provincia, ciudad, localidad, zip_code,
 * id_naci, fecha_nac, vip and sexo, the value field has the same type as the like-named property
 * of Perfil. The class only stores values; nothing here reads a flag or compares a value, so how
 * flags and values combine is decided by the code that consumes an instance.
 */
using System;

namespace Seven.Front.Settings.Objects
{
    public class PerfilFiltro
    {
        #region Variables
        /// <summary>
        /// id_cardex_fil is an int with no Fil_ partner, and no link to Perfil.id_cardex is made
        /// here.
        /// </summary>
        private int _id_cardex_fil;
        /// <summary>
        /// A flag and its value field are independent: setting vFil_nombre does not set Fil_nombre,
        /// and clearing the flag leaves the value in place, so both must be set together.
        /// </summary>
        private bool _Fil_nombre;
        private string _vFil_nombre;
        private bool _Fil_clave_cardex;
        private string _vFil_clave_cardex;
        private bool _Fil_dni_cif;
        private string _vFil_dni_cif;
        private bool _Fil_provincia;
        private string _vFil_provincia;
        private bool _Fil_ciudad;
        private string _vFil_ciudad;
        private bool _Fil_localidad;
        private string _vFil_localidad;
        private bool _Fil_zip_code;
        private string _vFil_zip_code;
        private bool _Fil_id_naci;
        private int _vFil_id_naci;
        private bool _Fil_fecha_nac;
        /// <summary>
        /// Fil_fecha_nac_modo is the one int without a v-prefixed partner, and no allowed values or
        /// range are enforced here.
        /// </summary>
        private int _Fil_fecha_nac_modo;
        /// <summary>
        /// fecha_nac and cumpleanos each carry two DateTime values, the second suffixed with 2;
        /// nothing checks their order, and if left unset both read as DateTime.MinValue.
        /// </summary>
        private DateTime _vFil_fecha_nac;
        private DateTime _vFil_fecha_nac2;
        private bool _Fil_vip;
        /// <summary>
        /// For vip and sexo both the flag and the value are bools, so each pair has four
        /// combinations, for example Fil_vip false with vFil_vip true.
        /// </summary>
        private bool _vFil_vip;
        private bool _Fil_sexo;
        private bool _vFil_sexo;
        private bool _Fil_cumpleanos;
        /// <summary>
        /// vFil_cumpleanos has no like-named Perfil property; its DateTime type matches
        /// Perfil.fecha_nac.
        /// </summary>
        private DateTime _vFil_cumpleanos;
        private DateTime _vFil_cumpleanos2;
        #endregion

        #region Constructor
        public PerfilFiltro() { }
        /// <summary>
        /// Takes twenty-eight arguments in field declaration order, each flag directly before its
        /// value; since many neighbouring arguments share the type bool or string, a swapped pair
        /// still compiles, so a call site must follow this order exactly.
        /// </summary>
        public PerfilFiltro(int id_cardex_fil, bool Fil_nombre, string vFil_nombre, bool Fil_clave_cardex, string vFil_clave_cardex, bool Fil_dni_cif, string vFil_dni_cif, bool Fil_provincia, string vFil_provincia, bool Fil_ciudad, string vFil_ciudad, bool Fil_localidad, string vFil_localidad, bool Fil_zip_code, string vFil_zip_code, bool Fil_id_naci, int vFil_id_naci, bool Fil_fecha_nac, int Fil_fecha_nac_modo, DateTime vFil_fecha_nac, DateTime vFil_fecha_nac2, bool Fil_vip, bool vFil_vip, bool Fil_sexo, bool vFil_sexo, bool Fil_cumpleanos, DateTime vFil_cumpleanos, DateTime vFil_cumpleanos2)
        {
        this.id_cardex_fil = id_cardex_fil;
        this.Fil_nombre = Fil_nombre;
        this.vFil_nombre = vFil_nombre;
        this.Fil_clave_cardex = Fil_clave_cardex;
        this.vFil_clave_cardex = vFil_clave_cardex;
        this.Fil_dni_cif = Fil_dni_cif;
        this.vFil_dni_cif = vFil_dni_cif;
        this.Fil_provincia = Fil_provincia;
        this.vFil_provincia = vFil_provincia;
        this.Fil_ciudad = Fil_ciudad;
        this.vFil_ciudad = vFil_ciudad;
        this.Fil_localidad = Fil_localidad;
        this.vFil_localidad = vFil_localidad;
        this.Fil_zip_code = Fil_zip_code;
        this.vFil_zip_code = vFil_zip_code;
        this.Fil_id_naci = Fil_id_naci;
        this.vFil_id_naci = vFil_id_naci;
        this.Fil_fecha_nac = Fil_fecha_nac;
        this.Fil_fecha_nac_modo = Fil_fecha_nac_modo;
        this.vFil_fecha_nac = vFil_fecha_nac;
        this.vFil_fecha_nac2 = vFil_fecha_nac2;
        this.Fil_vip = Fil_vip;
        this.vFil_vip = vFil_vip;
        this.Fil_sexo = Fil_sexo;
        this.vFil_sexo = vFil_sexo;
        this.Fil_cumpleanos = Fil_cumpleanos;
        this.vFil_cumpleanos = vFil_cumpleanos;
        this.vFil_cumpleanos2 = vFil_cumpleanos2;
        }
        #endregion
        
        #region Getters
        public int id_cardex_fil { get { return _id_cardex_fil; } set { _id_cardex_fil = value; } }
        public bool Fil_nombre { get { return _Fil_nombre; } set { _Fil_nombre = value; } }
        public string vFil_nombre { get { return _vFil_nombre; } set { _vFil_nombre = value; } }
        public bool Fil_clave_cardex { get { return _Fil_clave_cardex; } set { _Fil_clave_cardex = value; } }
        public string vFil_clave_cardex { get { return _vFil_clave_cardex; } set { _vFil_clave_cardex = value; } }
        public bool Fil_dni_cif { get { return _Fil_dni_cif; } set { _Fil_dni_cif = value; } }
        public string vFil_dni_cif { get { return _vFil_dni_cif; } set { _vFil_dni_cif = value; } }
        public bool Fil_provincia { get { return _Fil_provincia; } set { _Fil_provincia = value; } }
        public string vFil_provincia { get { return _vFil_provincia; } set { _vFil_provincia = value; } }
        public bool Fil_ciudad { get { return _Fil_ciudad; } set { _Fil_ciudad = value; } }
        public string vFil_ciudad { get { return _vFil_ciudad; } set { _vFil_ciudad = value; } }
        public bool Fil_localidad { get { return _Fil_localidad; } set { _Fil_localidad = value; } }
        public string vFil_localidad { get { return _vFil_localidad; } set { _vFil_localidad = value; } }
        public bool Fil_zip_code { get { return _Fil_zip_code; } set { _Fil_zip_code = value; } }
        public string vFil_zip_code { get { return _vFil_zip_code; } set { _vFil_zip_code = value; } }
        public bool Fil_id_naci { get { return _Fil_id_naci; } set { _Fil_id_naci = value; } }
        public int vFil_id_naci { get { return _vFil_id_naci; } set { _vFil_id_naci = value; } }
        public bool Fil_fecha_nac { get { return _Fil_fecha_nac; } set { _Fil_fecha_nac = value; } }
        public int Fil_fecha_nac_modo { get { return _Fil_fecha_nac_modo; } set { _Fil_fecha_nac_modo = value; } }
        public DateTime vFil_fecha_nac { get { return _vFil_fecha_nac; } set { _vFil_fecha_nac = value; } }
        public DateTime vFil_fecha_nac2 { get { return _vFil_fecha_nac2; } set { _vFil_fecha_nac2 = value; } }
        public bool Fil_vip { get { return _Fil_vip; } set { _Fil_vip = value; } }
        public bool vFil_vip { get { return _vFil_vip; } set { _vFil_vip = value; } }
        public bool Fil_sexo { get { return _Fil_sexo; } set { _Fil_sexo = value; } }
        public bool vFil_sexo { get { return _vFil_sexo; } set { _vFil_sexo = value; } }
        public bool Fil_cumpleanos { get { return _Fil_cumpleanos; } set { _Fil_cumpleanos = value; } }
        public DateTime vFil_cumpleanos { get { return _vFil_cumpleanos; } set { _vFil_cumpleanos = value; } }
        public DateTime vFil_cumpleanos2 { get { return _vFil_cumpleanos2; } set { _vFil_cumpleanos2 = value; } }
        #endregion
    }
}
