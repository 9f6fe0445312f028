/*
 * Stores one record with an int id_papel, a descripcion string and two int sizes, ancho and largo,
 * in private fields behind public get/set properties.
 */
namespace Seven.Front.Settings.Objects
{
    public class Papel
    {
        private int _id_papel;
        private string _descripcion;
        /// <summary>
        /// ancho and largo are plain ints with no unit or range check, so zero or negative sizes
        /// are kept as given.
        /// </summary>
        private int _ancho;
        private int _largo;

        public Papel()
        { }
        public Papel(int id_papel, string descripcion, int ancho, int largo)
        {
            this.id_papel = id_papel;
            this.descripcion = descripcion;
            this.ancho = ancho;
            this.largo = largo;
        }

        public int id_papel { get { return _id_papel; } set { _id_papel = value; } }
        public string descripcion { get { return _descripcion; } set { _descripcion = value; } }
        public int ancho { get { return _ancho; } set { _ancho = value; } }
        public int largo { get { return _largo; } set { _largo = value; } }
    }
}
