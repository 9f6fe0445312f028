/*
 * Holds eight pairs of settings, each a bool named Fil_X beside a value named vFil_X: the Codigo
 * and Descripcion pairs take string values and the other six take int values. The class only
 * stores them, because every property reads and writes its own private field with no checks. So a
 * vFil_ value is kept whatever its matching flag says, and nothing here ties the two together. An
 * instance can be built empty and filled through the setters, or filled at once by the
 * sixteen-argument constructor.
 */
using System;

namespace Seven.Front.Settings.Objects
{
    public class ContratoFiltro
    {
        /// <summary>
        /// With the empty constructor these fields keep the language defaults: false for each flag,
        /// 0 for each int value and null for the two strings.
        /// </summary>
        private bool _Fil_Codigo;
        private string _vFil_Codigo;
        private bool _Fil_Descripcion;
        private string _vFil_Descripcion;
        private bool _Fil_Empresa;
        private int _vFil_Empresa;
        private bool _Fil_Mercado;
        private int _vFil_Mercado;
        private bool _Fil_Moneda;
        private int _vFil_Moneda;
        private bool _Fil_Nacionalidad;
        private int _vFil_Nacionalidad;
        private bool _Fil_Temporada;
        private int _vFil_Temporada;
        private bool _Fil_Plantilla;
        private int _vFil_Plantilla;

        public ContratoFiltro() { }
        /// <summary>
        /// Arguments come flag first, then value, for each pair, in the same order as the fields.
        /// The int arguments share one type, so swapping two of them, for example passing
        /// vFil_Moneda where vFil_Mercado belongs, still compiles and only shows in the stored
        /// values.
        /// </summary>
        public ContratoFiltro(bool Fil_Codigo, String vFil_Codigo, bool Fil_Descripcion, String vFil_Descripcion, bool Fil_Empresa, int vFil_Empresa, bool Fil_Mercado, int vFil_Mercado, bool Fil_Moneda, int vFil_Moneda, bool Fil_Nacionalidad, int vFil_Nacionalidad, bool Fil_Temporada, int vFil_Temporada, bool Fil_Plantilla, int vFil_Plantilla)
        {
            // Assigns through the properties rather than the fields, so any logic later added to a
            // setter also runs for constructed objects.
            this.Fil_Codigo = Fil_Codigo;
            this.vFil_Codigo = vFil_Codigo;
            this.Fil_Descripcion = Fil_Descripcion;
            this.vFil_Descripcion = vFil_Descripcion;
            this.Fil_Empresa = Fil_Empresa;
            this.vFil_Empresa = vFil_Empresa;
            this.Fil_Mercado = Fil_Mercado;
            this.vFil_Mercado = vFil_Mercado;
            this.Fil_Moneda = Fil_Moneda;
            this.vFil_Moneda = vFil_Moneda;
            this.Fil_Nacionalidad = Fil_Nacionalidad;
            this.vFil_Nacionalidad = vFil_Nacionalidad;
            this.Fil_Temporada = Fil_Temporada;
            this.vFil_Temporada = vFil_Temporada;
            this.Fil_Plantilla = Fil_Plantilla;
            this.vFil_Plantilla = vFil_Plantilla;
        }

        public bool Fil_Codigo
        {
            get { return _Fil_Codigo; }
            set { _Fil_Codigo = value; }
        }

        /// <summary>
        /// May be null, unlike the int values, which default to 0 and have no separate missing
        /// marker.
        /// </summary>
        public string vFil_Codigo
        {
            get { return _vFil_Codigo; }
            set { _vFil_Codigo = value; }
        }

        public bool Fil_Descripcion
        {
            get { return _Fil_Descripcion; }
            set { _Fil_Descripcion = value; }
        }

        public string vFil_Descripcion
        {
            get { return _vFil_Descripcion; }
            set { _vFil_Descripcion = value; }
        }

        public bool Fil_Empresa
        {
            get { return _Fil_Empresa; }
            set { _Fil_Empresa = value; }
        }

        public int vFil_Empresa
        {
            get { return _vFil_Empresa; }
            set { _vFil_Empresa = value; }
        }

        public bool Fil_Mercado
        {
            get { return _Fil_Mercado; }
            set { _Fil_Mercado = value; }
        }

        public int vFil_Mercado
        {
            get { return _vFil_Mercado; }
            set { _vFil_Mercado = value; }
        }

        public bool Fil_Moneda
        {
            get { return _Fil_Moneda; }
            set { _Fil_Moneda = value; }
        }

        public int vFil_Moneda
        {
            get { return _vFil_Moneda; }
            set { _vFil_Moneda = value; }
        }

        public bool Fil_Nacionalidad
        {
            get { return _Fil_Nacionalidad; }
            set { _Fil_Nacionalidad = value; }
        }

        public int vFil_Nacionalidad
        {
            get { return _vFil_Nacionalidad; }
            set { _vFil_Nacionalidad = value; }
        }

        public bool Fil_Temporada
        {
            get { return _Fil_Temporada; }
            set { _Fil_Temporada = value; }
        }

        public int vFil_Temporada
        {
            get { return _vFil_Temporada; }
            set { _vFil_Temporada = value; }
        }

        public bool Fil_Plantilla
        {
            get { return _Fil_Plantilla; }
            set { _Fil_Plantilla = value; }
        }

        public int vFil_Plantilla
        {
            get { return _vFil_Plantilla; }
            set { _vFil_Plantilla = value; }
        }
    }
}
