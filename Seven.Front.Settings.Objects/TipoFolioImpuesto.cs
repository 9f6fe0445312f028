/*
 * Holds two ints and a bool behind plain get/set properties; the empty constructor leaves them at
 * 0, 0 and false, and the other constructor sets all three through the properties.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class TipoFolioImpuesto
    /// </summary>
    public class TipoFolioImpuesto
    {
        /// <summary>
        /// The name id_tipo matches the identifier property of TipoFolio, but this class keeps only
        /// the int and performs no lookup or check against it.
        /// </summary>
        private int _id_tipo;
        private int _id_impu;
        private bool _eliminado;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoFolioImpuesto()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoFolioImpuesto(int id_tipo, int id_impu, bool eliminado)
        {
            this.id_tipo = id_tipo;
            this.id_impu = id_impu;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// id_tipo
        /// </summary>
        public int id_tipo
        {
            get { return _id_tipo; }
            set { _id_tipo = value; }
        }

        /// <summary>
        /// id_impu
        /// </summary>
        public int id_impu
        {
            get { return _id_impu; }
            set { _id_impu = value; }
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
