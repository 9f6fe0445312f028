/*
 * Stores an id, a descripcion string and two int sizes, ancho and largo, behind plain get and set
 * properties.
 */
namespace Seven.Front.Objects
{
    public class Papel
    {
        private int _id_papel;
        private string _descripcion;
        private int _ancho;
        private int _largo;

        /// <summary>
        /// Leaves id_papel, ancho and largo at 0 and descripcion at null.
        /// </summary>
        public Papel()
        {
        }

        public Papel(int id_papel, string descripcion, int ancho, int largo)
        {
            this.id_papel = id_papel;
            this.descripcion = descripcion;
            this.ancho = ancho;
            this.largo = largo;
        }

        public int id_papel
        {
            set { _id_papel = value; }
            get { return _id_papel; }
        }

        public string descripcion
        {
            set { _descripcion = value; }
            get { return _descripcion; }
        }

        /// <summary>
        /// ancho and largo are ints with no unit or range enforced here, so 0 or negative values
        /// are kept as given.
        /// </summary>
        public int ancho
        {
            set { _ancho = value; }
            get { return _ancho; }
        }

        public int largo
        {
            set { _largo = value; }
            get { return _largo; }
        }

    }
}
