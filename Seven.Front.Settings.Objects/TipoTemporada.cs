/*
 * Holds an int, a string and a bool behind plain get/set properties; the empty constructor leaves
 * descripcion null, and the three-argument constructor fills all three through the properties.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class TipoTemporada
    /// </summary>
    public class TipoTemporada
    {
        /// <summary>
        /// 0 until assigned; the class does not distinguish an unset id from an explicit 0.
        /// </summary>
        private int _id_ttem;
        private string _descripcion;
        private bool _eliminado;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoTemporada()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoTemporada(int id_ttem, string descripcion, bool eliminado)
        {
            this.id_ttem = id_ttem;
            // The string reference is stored as given, null or empty included; no trimming or
            // length limit applies.
            this.descripcion = descripcion;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// id_ttem
        /// </summary>
        public int id_ttem
        {
            get { return _id_ttem; }
            set { _id_ttem = value; }
        }

        /// <summary>
        /// descripcion
        /// </summary>
        public string descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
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
