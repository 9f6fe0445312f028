/*
 * Stores one record of an int id_repo, a descripcion string, an int tipo_impresora, an int
 * id_papel and an eliminado flag, in private fields behind public get/set properties with no
 * validation.
 */
namespace Seven.Front.Settings.Objects
{
    public class Impresora
    {
        #region Variables
        private int _id_repo;
        private string _descripcion;
        /// <summary>
        /// tipo_impresora is a plain int with no enum or range check.
        /// </summary>
        private int _tipo_impresora;
        /// <summary>
        /// Same name and int type as Papel.id_papel, but nothing here checks that the id matches an
        /// existing Papel.
        /// </summary>
        private int _id_papel;
        private bool _eliminado;
        #endregion

        #region Constructor
        public Impresora(){}
        public Impresora(int id_repo, string descripcion, int tipo_impresora, int id_papel, bool eliminado)
        {
        this.id_repo = id_repo;
        this.descripcion = descripcion;
        this.tipo_impresora = tipo_impresora;
        this.id_papel = id_papel;
        this.eliminado = eliminado;
        }
        #endregion

        #region Getters
        public int id_repo { get { return _id_repo; } set { _id_repo = value; } }
        public string descripcion { get { return _descripcion; } set { _descripcion = value; } }
        public int tipo_impresora { get { return _tipo_impresora; } set { _tipo_impresora = value; } }
        public int id_papel { get { return _id_papel; } set { _id_papel = value; } }
        public bool eliminado { get { return _eliminado; } set { _eliminado = value; } }
        #endregion
    }
}
