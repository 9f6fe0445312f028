/*
 * Holds one record of five values, an int id_con1, a string desc_con1, the flags eliminado and
 * produccion and an int id_cagr, each in a private field behind a public get/set property, with no
 * checks or logic.
 */
namespace Seven.Front.Settings.Objects
{
    public class ConProd
    {
        #region Variables
        private int _id_con1;
        private string _desc_con1;
        private bool _eliminado;
        private bool _produccion;
        private int _id_cagr;
        #endregion

        #region Constructor
        public ConProd() { }
        /// <summary>
        /// Assigns through the properties, so any logic later added to a setter also runs here; the
        /// parameterless constructor instead leaves both ints at 0, desc_con1 null and both flags
        /// false.
        /// </summary>
        public ConProd(int id_con1, string desc_con1, bool eliminado, bool produccion, int id_cagr)
        {
            this.id_con1 = id_con1;
            this.desc_con1 = desc_con1;
            this.eliminado = eliminado;
            this.produccion = produccion;
            this.id_cagr = id_cagr;
        }
        #endregion

        #region Getters
        public int id_con1{get {return _id_con1;} set {_id_con1 = value;}}
        public string desc_con1{get {return _desc_con1;} set {_desc_con1 = value;}}
        public bool eliminado { get { return _eliminado; } set { _eliminado = value; } }
        public bool produccion { get { return _produccion; } set { _produccion = value; } }
        public int id_cagr { get { return _id_cagr; } set { _id_cagr = value; } }
        #endregion
    }
}
