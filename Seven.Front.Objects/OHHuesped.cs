/*
 * Holds one record's values as mutable properties: identifiers, text, flags and dates, with no
 * behaviour beyond storing them. An instance is either built empty and filled property by
 * property, or built in one step through the nineteen-argument constructor. Each property reads
 * and writes its own backing field directly, so nothing is validated, trimmed or derived. Values
 * set through the constructor and values set through the setters end up in the same fields. The
 * class keeps no state outside its own instance.
 */
using System;


namespace Seven.Front.Objects
{
    public class OHHuesped
    {
        #region Privates
        /// <summary>
        /// Until set, the backing fields hold the language defaults: 0 for ints, null for strings,
        /// false for bools and DateTime.MinValue for dates.
        /// </summary>
        private int _id_facn;
        private string _nombre;
        private int _id_naci;
        private int _id_cardex;
        private int _id_face;
        private string _dni_cif;
        private bool _adulto;
        private bool _sexo;
        /// <summary>
        /// DateTime is a value type, so an unset date reads back as DateTime.MinValue rather than
        /// null; a reader has to test for that value to tell "not set" from a real date.
        /// </summary>
        private DateTime _fecha_nac;
        private string _localidad;
        private string _ciudad;
        private string _direccion;
        private string _zip_code;
        private string _provincia;
        private bool _tipo_doc;
        private DateTime _venc_pas;
        private DateTime _fecha_ent;
        private DateTime _fecha_sal;
        private bool _eliminado;
        #endregion

        /// <summary>
        /// Leaves every field at its default, for callers that fill the object through the setters.
        /// </summary>
        public OHHuesped()
        {
        }

        /// <summary>
        /// The arguments are positional, with four ints, seven strings, four bools and four dates.
        /// Swapping two of the same type, for example id_cardex and id_face, compiles and stores
        /// each value in the other property.
        /// </summary>
        public OHHuesped(
              int id_facn
            , string nombre
            , int id_naci
            , int id_cardex
            , int id_face
            , string dni_cif
            , bool adulto
            , bool sexo
            , DateTime fecha_nac
            , string localidad
            , string ciudad
            , string direccion
            , string zip_code
            , string provincia
            , bool tipo_doc
            , DateTime venc_pas
            , DateTime fecha_ent
            , DateTime fecha_sal
            , bool eliminado
            )
        {
            // Assigns through the properties rather than the fields, so a check placed in a setter
            // would also apply to objects built here.
            this.id_facn = id_facn;
            this.nombre = nombre;
            this.id_naci = id_naci;
            this.id_cardex = id_cardex;
            this.id_face = id_face;
            this.dni_cif = dni_cif;
            this.adulto = adulto;
            this.sexo = sexo;
            this.fecha_nac = fecha_nac;
            this.localidad = localidad;
            this.ciudad = ciudad;
            this.direccion = direccion;
            this.zip_code = zip_code;
            this.provincia = provincia;
            this.tipo_doc = tipo_doc;
            this.venc_pas = venc_pas;
            this.fecha_ent = fecha_ent;
            this.fecha_sal = fecha_sal;
            this.eliminado = eliminado;
        }

        public int id_facn
        {
            get { return _id_facn; }
            set { _id_facn = value; }
        }
        public string nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
        public int id_naci
        {
            get { return _id_naci; }
            set { _id_naci = value; }
        }
        public int id_cardex
        {
            get { return _id_cardex; }
            set { _id_cardex = value; }
        }
        public int id_face
        {
            get { return _id_face; }
            set { _id_face = value; }
        }
        public string dni_cif
        {
            get { return _dni_cif; }
            set { _dni_cif = value; }
        }
        /// <summary>
        /// adulto, sexo, tipo_doc and eliminado are independent flags: setting one changes no
        /// other, and none is computed from fecha_nac.
        /// </summary>
        public bool adulto
        {
            get { return _adulto; }
            set { _adulto = value; }
        }
        public bool sexo
        {
            get { return _sexo; }
            set { _sexo = value; }
        }
        public DateTime fecha_nac
        {
            get { return _fecha_nac; }
            set { _fecha_nac = value; }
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
        public string direccion
        {
            get { return _direccion; }
            set { _direccion = value; }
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
        public bool tipo_doc
        {
            get { return _tipo_doc; }
            set { _tipo_doc = value; }
        }
        public DateTime venc_pas
        {
            get { return _venc_pas; }
            set { _venc_pas = value; }
        }
        /// <summary>
        /// fecha_ent and fecha_sal are stored as given; the class does not check that fecha_sal
        /// comes after fecha_ent.
        /// </summary>
        public DateTime fecha_ent
        {
            get { return _fecha_ent; }
            set { _fecha_ent = value; }
        }
        public DateTime fecha_sal
        {
            get { return _fecha_sal; }
            set { _fecha_sal = value; }
        }
        /// <summary>
        /// A plain stored flag: setting it only changes this value, and the object stays fully
        /// readable and writable.
        /// </summary>
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

    }
}
