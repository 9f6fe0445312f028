/*
 * Stores five values, id_repo, descripcion, tipo_impresora, id_papel and eliminado, and returns
 * them through matching properties that have no logic of their own.
 */
namespace Seven.Front.Objects
{
    public class Impresora
    {
        private int _id_repo;
        private string _descripcion;
        private int _tipo_impresora;
        /// <summary>
        /// id_papel is a plain int. It shares its name with the id_papel of Papel, but nothing here
        /// looks up a Papel with that id or checks that one exists.
        /// </summary>
        private int _id_papel;
        private bool _eliminado;

        /// <summary>
        /// Leaves the three ints at 0, descripcion at null and eliminado at false.
        /// </summary>
        public Impresora()
        {
        }

        public Impresora(int id_repo, string descripcion, int tipo_impresora, int id_papel, bool eliminado)
        {
            this.id_repo = id_repo;
            this.descripcion = descripcion;
            this.tipo_impresora = tipo_impresora;
            this.id_papel = id_papel;
            this.eliminado = eliminado;
        }

        public int id_repo
        {
            set { _id_repo = value; }
            get { return _id_repo; }
        }

        public string descripcion
        {
            set { _descripcion = value; }
            get { return _descripcion; }
        }

        /// <summary>
        /// tipo_impresora is a bare int with no range enforced, so any value is kept as given.
        /// </summary>
        public int tipo_impresora
        {
            set { _tipo_impresora = value; }
            get { return _tipo_impresora; }
        }

        public int id_papel
        {
            set { _id_papel = value; }
            get { return _id_papel; }
        }

        public bool eliminado
        {
            set { _eliminado = value; }
            get { return _eliminado; }
        }

    }
}
