/*
 * Stores one profile record as thirty-six independently settable properties, covering identifiers,
 * address and contact text, personal and company details, card data and flags. It is either
 * created empty and filled through the setters, or created in one step through the constructor,
 * which passes every argument through the matching property. There is no validation, formatting or
 * derived value, so a getter returns exactly what its setter last received. No field depends on
 * another, so keeping related values consistent is up to the code that fills the object.
 */
using System;

namespace Seven.Front.Objects
{
    public class Perfil
    {
        #region Privates
        /// <summary>
        /// Until set, ints read 0, strings null, bools false, precio_especial 0.0 and dates
        /// DateTime.MinValue.
        /// </summary>
        private int _id_cardex;
        /// <summary>
        /// es_empresa and empresa (declared further down) are separate fields with separate
        /// properties. Writing one leaves the other unchanged, so a reader gets only what was
        /// written to the property it reads.
        /// </summary>
        private bool _es_empresa;
        private int _id_mone;
        private int _id_cuenta;
        private int _id_dcto;
        private string _clave_cardex;
        private string _direccion;
        private DateTime _fecha_nac;
        /// <summary>
        /// Stored as a double, a binary floating-point type, so a decimal amount such as 0.1 is
        /// held as the nearest binary fraction rather than exactly.
        /// </summary>
        private double _precio_especial;
        private bool _empresa;
        private string _dni_cif;
        private bool _vip;
        /// <summary>
        /// The capitalised E_mail name differs in case from the surrounding members; C# is
        /// case-sensitive, so it must be spelled exactly as declared.
        /// </summary>
        private string _E_mail;
        private string _localidad;
        private string _ciudad;
        private string _zip_code;
        private string _provincia;
        private string _observaciones;
        private int _id_naci;
        private int _id_idio;
        /// <summary>
        /// telefonos and fax are free text; no format and no number of entries is enforced.
        /// </summary>
        private string _telefonos;
        private string _fax;
        private string _referencia;
        private string _siglas;
        private string _nombre_empresa;
        private string _objeto_social;
        private string _nombre_gerente;
        private string _nombre;
        private string _lugar_nacimiento;
        private string _profesion;
        private bool _tipo_doc;
        private bool _sexo;
        private DateTime _venc_pas;
        /// <summary>
        /// tarj_cred and venc_tarj are stored as given. The class does not compare the expiry with
        /// the current date or check the format of the card text.
        /// </summary>
        private string _tarj_cred;
        private DateTime _venc_tarj;
        /// <summary>
        /// The field is _Eliminado with a capital E, while its public property is the lower-case
        /// eliminado.
        /// </summary>
        private bool _Eliminado;
        #endregion

        public Perfil()
        {
        }

        /// <summary>
        /// Thirty-six positional arguments contain long runs of one type, such as the ten
        /// consecutive strings from telefonos to profesion. A shifted or swapped argument inside
        /// such a run compiles and lands in the wrong property; named arguments at the call site
        /// make the mapping explicit.
        /// </summary>
        public Perfil(
              int id_cardex
            , bool es_empresa
            , int id_mone
            , int id_cuenta
            , int id_dcto
            , string clave_cardex
            , string direccion
            , DateTime fecha_nac
            , double precio_especial
            , bool empresa
            , string dni_cif
            , bool vip
            , string E_mail
            , string localidad
            , string ciudad
            , string zip_code
            , string provincia
            , string observaciones
            , int id_naci
            , int id_idio
            , string telefonos
            , string fax
            , string referencia
            , string siglas
            , string nombre_empresa
            , string objeto_social
            , string nombre_gerente
            , string nombre
            , string lugar_nacimiento
            , string profesion
            , bool tipo_doc
            , bool sexo
            , DateTime venc_pas
            , string tarj_cred
            , DateTime venc_tarj
            , bool Eliminado
            )
        {
            // Each argument goes through its property setter, so a check added to a setter also
            // covers objects built here.
            this.id_cardex = id_cardex;
            this.es_empresa = es_empresa;
            this.id_mone = id_mone;
            this.id_cuenta = id_cuenta;
            this.id_dcto = id_dcto;
            this.clave_cardex = clave_cardex;
            this.direccion = direccion;
            this.fecha_nac = fecha_nac;
            this.precio_especial = precio_especial;
            this.empresa = empresa;
            this.dni_cif = dni_cif;
            this.vip = vip;
            this.E_mail = E_mail;
            this.localidad = localidad;
            this.ciudad = ciudad;
            this.zip_code = zip_code;
            this.provincia = provincia;
            this.observaciones = observaciones;
            this.id_naci = id_naci;
            this.id_idio = id_idio;
            this.telefonos = telefonos;
            this.fax = fax;
            this.referencia = referencia;
            this.siglas = siglas;
            this.nombre_empresa = nombre_empresa;
            this.objeto_social = objeto_social;
            this.nombre_gerente = nombre_gerente;
            this.nombre = nombre;
            this.lugar_nacimiento = lugar_nacimiento;
            this.profesion = profesion;
            this.tipo_doc = tipo_doc;
            this.sexo = sexo;
            this.venc_pas = venc_pas;
            this.tarj_cred = tarj_cred;
            this.venc_tarj = venc_tarj;
            // The parameter is capitalised Eliminado but is assigned to the lower-case eliminado
            // property, which writes _Eliminado.
            this.eliminado = Eliminado;
        }

        /// <summary>
        /// Shares its name with OHHuesped.id_cardex, but nothing in either class ties the two
        /// values together.
        /// </summary>
        public int id_cardex
        {
            get { return _id_cardex; }
            set { _id_cardex = value; }
        }
        public bool es_empresa
        {
            get { return _es_empresa; }
            set { _es_empresa = value; }
        }
        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
        }
        public int id_cuenta
        {
            get { return _id_cuenta; }
            set { _id_cuenta = value; }
        }
        public int id_dcto
        {
            get { return _id_dcto; }
            set { _id_dcto = value; }
        }
        public string clave_cardex
        {
            get { return _clave_cardex; }
            set { _clave_cardex = value; }
        }
        public string direccion
        {
            get { return _direccion; }
            set { _direccion = value; }
        }
        public DateTime fecha_nac
        {
            get { return _fecha_nac; }
            set { _fecha_nac = value; }
        }
        public double precio_especial
        {
            get { return _precio_especial; }
            set { _precio_especial = value; }
        }
        /// <summary>
        /// Independent of es_empresa: the two getters read different fields.
        /// </summary>
        public bool empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }
        public string dni_cif
        {
            get { return _dni_cif; }
            set { _dni_cif = value; }
        }
        public bool vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        public string E_mail
        {
            get { return _E_mail; }
            set { _E_mail = value; }
        }
        public string localidad
        {
            get { return _localidad; }
            set { _localidad = value; }
        }
        public string ciudad
        {
            get { return _ciudad; }
            set { _ciudad = value; }
        }
        public string zip_code
        {
            get { return _zip_code; }
            set { _zip_code = value; }
        }
        public string provincia
        {
            get { return _provincia; }
            set { _provincia = value; }
        }
        public string observaciones
        {
            get { return _observaciones; }
            set { _observaciones = value; }
        }
        public int id_naci
        {
            get { return _id_naci; }
            set { _id_naci = value; }
        }
        public int id_idio
        {
            get { return _id_idio; }
            set { _id_idio = value; }
        }
        public string telefonos
        {
            get { return _telefonos; }
            set { _telefonos = value; }
        }
        public string fax
        {
            get { return _fax; }
            set { _fax = value; }
        }
        public string referencia
        {
            get { return _referencia; }
            set { _referencia = value; }
        }
        public string siglas
        {
            get { return _siglas; }
            set { _siglas = value; }
        }
        public string nombre_empresa
        {
            get { return _nombre_empresa; }
            set { _nombre_empresa = value; }
        }
        public string objeto_social
        {
            get { return _objeto_social; }
            set { _objeto_social = value; }
        }
        public string nombre_gerente
        {
            get { return _nombre_gerente; }
            set { _nombre_gerente = value; }
        }
        public string nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
        public string lugar_nacimiento
        {
            get { return _lugar_nacimiento; }
            set { _lugar_nacimiento = value; }
        }
        public string profesion
        {
            get { return _profesion; }
            set { _profesion = value; }
        }
        public bool tipo_doc
        {
            get { return _tipo_doc; }
            set { _tipo_doc = value; }
        }
        public bool sexo
        {
            get { return _sexo; }
            set { _sexo = value; }
        }
        public DateTime venc_pas
        {
            get { return _venc_pas; }
            set { _venc_pas = value; }
        }
        public string tarj_cred
        {
            get { return _tarj_cred; }
            set { _tarj_cred = value; }
        }
        public DateTime venc_tarj
        {
            get { return _venc_tarj; }
            set { _venc_tarj = value; }
        }
        /// <summary>
        /// This is the one property here whose name differs from its field by more than the leading
        /// underscore, because it reads and writes _Eliminado.
        /// </summary>
        public bool eliminado
        {
            get { return _Eliminado; }
            set { _Eliminado = value; }
        }
    }
}
