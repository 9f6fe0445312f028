/*
 * Carries search criteria as plain data. A string criterion and two int criteria each store a bool
 * next to their value, plus a lone bool, principio, that has no value of its own. Nothing here
 * relates the bools to the values; the code that runs the search reads them.
 */
namespace Seven.Front.Objects
{
    public class BusquedaClientesFiltro
    {
        #region Private variables

        private bool _Fil_nombre;
        private string _vFil_nombre;
        private bool _principio;
        private bool _Fil_id_naci;
        private int _vFil_id_naci;
        private bool _Fil_id_habi;
        private int _vFil_id_habi;

        #endregion

        #region Constructors

        public BusquedaClientesFiltro() { }

        /// <summary>
        /// Arguments follow field order, with principio between the string value and the next bool.
        /// That puts several bools close together, so a misordered call compiles without complaint.
        /// </summary>
        public BusquedaClientesFiltro(bool Fil_nombre, string vFil_nombre, bool principio, bool Fil_id_naci, int vFil_id_naci, bool Fil_id_habi, int vFil_id_habi)
        {
            this.Fil_nombre = Fil_nombre;
            this.vFil_nombre = vFil_nombre;
            this.principio = principio;
            this.Fil_id_naci = Fil_id_naci;
            this.vFil_id_naci = vFil_id_naci;
            this.Fil_id_habi = Fil_id_habi;
            this.vFil_id_habi = vFil_id_habi;

        }
        #endregion

        #region Public Properties

        public bool Fil_nombre
        {
            get { return _Fil_nombre; }
            set { _Fil_nombre = value; }
        }
        public string vFil_nombre
        {
            get { return _vFil_nombre; }
            set { _vFil_nombre = value; }
        }


        /// <summary>
        /// Unlike the other bools, this one has no paired value field. It is false when the empty
        /// constructor is used.
        /// </summary>
        public bool principio
        {
            get { return _principio; }
            set { _principio = value; }
        }


        public bool Fil_id_naci
        {
            get { return _Fil_id_naci; }
            set { _Fil_id_naci = value; }
        }
        public int vFil_id_naci
        {
            get { return _vFil_id_naci; }
            set { _vFil_id_naci = value; }
        }


        public bool Fil_id_habi
        {
            get { return _Fil_id_habi; }
            set { _Fil_id_habi = value; }
        }
        public int vFil_id_habi
        {
            get { return _vFil_id_habi; }
            set { _vFil_id_habi = value; }
        }


        #endregion
    }
}
