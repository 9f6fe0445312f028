/*
 * Holds four pairs, each a bool Fil_ field and a v-prefixed value field: Codigo and Descripcion
 * have string values, and Moneda and Temporada have int values. All are kept in private fields
 * behind public get/set properties. Unlike PerfilFiltro it has no id field, and nothing here reads
 * the flags or compares the values.
 */
namespace Seven.Front.Settings.Objects
{
    public class PlantillaFiltro
    {
        /// <summary>
        /// Each flag and its value are independent fields, so setting a value leaves its flag
        /// unchanged; an instance built with the parameterless constructor has every flag false,
        /// both strings null and both ints 0.
        /// </summary>
        private bool _Fil_Codigo;
        private string _vFil_Codigo;
        private bool _Fil_Descripcion;
        private string _vFil_Descripcion;
        private bool _Fil_Moneda;
        private int _vFil_Moneda;
        private bool _Fil_Temporada;
        private int _vFil_Temporada;

        public PlantillaFiltro()
        { }

        public PlantillaFiltro(bool Fil_Codigo, string vFil_Codigo, bool Fil_Descripcion, string vFil_Descripcion, bool Fil_Moneda, int vFil_Moneda, bool Fil_Temporada, int vFil_Temporada)
        {
            this.Fil_Codigo = Fil_Codigo;
            this.vFil_Codigo = vFil_Codigo;
            this.Fil_Descripcion = Fil_Descripcion;
            this.vFil_Descripcion = vFil_Descripcion;
            this.Fil_Moneda = Fil_Moneda;
            this.vFil_Moneda = vFil_Moneda;
            this.Fil_Temporada = Fil_Temporada;
            this.vFil_Temporada = vFil_Temporada;
        }
        public bool Fil_Codigo { get { return _Fil_Codigo; } set { _Fil_Codigo = value; } }
        public string vFil_Codigo { get { return _vFil_Codigo; } set { _vFil_Codigo = value; } }
        public bool Fil_Descripcion { get { return _Fil_Descripcion; } set { _Fil_Descripcion = value; } }
        public string vFil_Descripcion { get { return _vFil_Descripcion; } set { _vFil_Descripcion = value; } }
        public bool Fil_Moneda { get { return _Fil_Moneda; } set { _Fil_Moneda = value; } }
        public int vFil_Moneda { get { return _vFil_Moneda; } set { _vFil_Moneda = value; } }
        public bool Fil_Temporada { get { return _Fil_Temporada; } set { _Fil_Temporada = value; } }
        public int vFil_Temporada { get { return _vFil_Temporada; } set { _vFil_Temporada = value; } }
    }
}
