/*
 * Holds an int, a string and a bool behind plain get/set properties with no validation. The empty
 * constructor leaves desc_temp null, so code that displays or compares it must handle null; the
 * three-argument constructor fills every field through its property.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class Temporada
    /// </summary>
    public class Temporada
    {
        private int _id_temp;
        private string _desc_temp;
        private bool _eliminado;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public Temporada()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public Temporada(int id_temp, string desc_temp, bool eliminado)
        {
            // this. selects the property over the same-named parameter; dropping it would silently
            // leave the field at its default.
            this.id_temp = id_temp;
            this.desc_temp = desc_temp;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// id_temp
        /// </summary>
        public int id_temp
        {
            get { return _id_temp; }
            set { _id_temp = value; }
        }

        /// <summary>
        /// desc_temp
        /// </summary>
        public string desc_temp
        {
            get { return _desc_temp; }
            set { _desc_temp = value; }
        }

        /// <summary>
        /// eliminado
        /// </summary>
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }
    }
}
